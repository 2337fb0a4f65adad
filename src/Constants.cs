/// <summary>
/// The analytics category and action that the menus' button events are logged under.
/// </summary>
public class Constants
{
	public const string GA_CATEGORY_TYPE_GAMEPLAY = "GamePlay";
	public const string GA_ACTION_TYPE_BUTTON = "Button";
}
