/// <summary>
/// The screen TouchZone shows. TouchZone's Escape switch reads the numeric values, so the order matters.
/// </summary>
public enum MenuState {
	PreMenu,
	MainMenu,
	Instructions,
	PlayerSelection,
	LevelSelection,
	Pause,
	LevelFail,
	LevelComplete,
	GameComplete,
	InGame,
	Settings
}
