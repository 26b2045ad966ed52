/*
 * Holds metadata for one preloadable level, namely its text, number, name and file name, as plain
 * read-write properties; PreloadLevels gathers them in an ordered Collection with no added
 * behaviour.
 */
using System.Collections.ObjectModel;


namespace Nasty
{
    public class PreloadLevel
    {
        string levelText, levelName, levelFileName;
        int levelNumber;

        public string LevelText
        {
            get { return levelText; }
            set { levelText = value; }
        }

        public int LevelNumber
        {
            get { return levelNumber; }
            set { levelNumber = value; }
        }

        public string LevelName
        {
            get { return levelName; }
            set { levelName = value; }
        }

        public string LevelFileName
        {
            get { return levelFileName; }
            set { levelFileName = value; }
        }
    }

    public class PreloadLevels : Collection<PreloadLevel>
    {
    }
}
