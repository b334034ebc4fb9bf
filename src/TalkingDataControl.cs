// Stand-in for the analytics SDK's call (TalkingData, not served here): it logs the guide's step and advances it.
using UnityEngine;

public class TalkingDataControl
{
    /// <summary>
    /// The analytics call of the guide's steps is only logged here; it advances the step.
    /// </summary>
    public static void onStep()
    {
        Debug.Log("TalkingData onStep " + GameBean.talkingDataYinDaoStep);
        GameBean.talkingDataYinDaoStep++;
    }
}
