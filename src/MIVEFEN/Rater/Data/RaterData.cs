namespace MIVEFEN.Rater.Data
{
	// Imported by NewLoader.cs; nothing in it is used.
}
