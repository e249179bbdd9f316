namespace MIVEFEN.Fonts
{
	// Imported by NewLoader.cs; nothing in it is used.
}
