/// <summary>
/// Indexes of SoundControl's menu sounds.
/// </summary>
public enum MenuSound {
	Button,
	CPOP,
	STAR
}
