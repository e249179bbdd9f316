/// <summary>
/// Scenes a sound can be paired with (SoundOnScene.scene). No code reads a value, so none is declared.
/// </summary>
public enum ScenesEnum
{
}
