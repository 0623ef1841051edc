/*
 * Maps a locale value to the matching language file name.
 */
namespace Branono{
	public interface ILanguageFileMatcher
	{
		string GetLanguageFilenameWithLocale(string value);
	}
}
