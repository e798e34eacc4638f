/*
 * Finds the current scene's star limits in a 4×10 table, with the world as the row and the level
 * as the column, and rates the given time with them.
 */
using UnityEngine;

public class StarTimesLookup {

    /// <summary>
    /// Each row is one world in level order. Constructor arguments are the one-, two- and
    /// three-star limits, in the same units as the time passed to CheckTime.
    /// </summary>
    static StarTime[,] table = {
        {
            //World 1
            new StarTime(1200, 700, 300),
            new StarTime(1000, 700, 450),
            new StarTime(1500, 1000, 600),
            new StarTime(1500, 1100, 750),
            new StarTime(2000, 1500, 1100),
            new StarTime(1200, 900, 650),
            new StarTime(1100, 850, 550),
            new StarTime(2000, 1400, 1000),
            new StarTime(1800, 1350, 900),
            new StarTime(6500, 4500, 2500),
 
        },
        {
            //World 2
            new StarTime(2400, 1800, 1600),
            new StarTime(1500, 1100, 800),
            new StarTime(2100, 1700, 1300),
            new StarTime(2600, 2000, 1400),
            new StarTime(2600, 2000, 1600),
            new StarTime(5800, 4200, 2600),
            new StarTime(5400, 3200, 1800),
            new StarTime(4600, 4000, 3600),
            new StarTime(2400, 2000, 1600),
            new StarTime(14600, 11600, 7800),
  
        },
        {
            //World 3
            new StarTime(1700, 1500, 1300),
            new StarTime(3100, 2800, 2500),
            new StarTime(1700, 1200, 700),
            new StarTime(2000, 1700, 1500),
            new StarTime(2500, 1500, 600),
            new StarTime(3600, 3400, 3200),
            new StarTime(4500, 3900, 3100),
            new StarTime(3500, 3100, 2800),
            new StarTime(2800, 2500, 2200),
            new StarTime(6000, 4500, 3000),
        },
        {
            //World 4
            new StarTime(7400, 6000, 4400),
            new StarTime(1, 2, 3),
            new StarTime(1, 2, 3),
            new StarTime(1, 2, 3),
            new StarTime(1, 2, 3),
            new StarTime(1, 2, 3),
            new StarTime(1, 2, 3),
            new StarTime(1, 2, 3),
            new StarTime(1, 2, 3),
            new StarTime(1, 2, 3),
        }
    }; 

    public static int CheckTime(int time)
    {
        // The character at index 1 of the scene name is the world digit. For example, "W2_L7"
        // gives row 1.
        int world = int.Parse(Application.loadedLevelName.Substring(1, 1)) - 1;

        // Removing the first four characters leaves the level number: "W2_L7" gives column 6 and
        // "W1_L10" gives 9. Names outside this pattern make int.Parse throw or the index go out of
        // range.
        int level = int.Parse(Application.loadedLevelName.Remove(0, 4)) - 1;

        return table[world, level].CheckTime(time);
    } 
}
