/*
 * Holds a level's time limits for one, two and three stars and rates a time against them.
 */
using UnityEngine;

public class StarTime
{
    int oneStarTime;
    int twoStarTime;
    int threeStarTime;

    public StarTime(int one, int two, int three)
    {
        oneStarTime = one;
        twoStarTime = two;
        threeStarTime = three;
    }

    public int CheckTime(int time)
    {
        // Limits are checked strictest first, and equal counts as meeting one. With (1200, 700,
        // 300), a time of 500 gives 2 and 1300 gives 0.
        if(time <= threeStarTime)
        {
            return 3;
        }
        else if(time <= twoStarTime)
        {
            return 2;
        }
        else if(time <= oneStarTime)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
