/*
 * Lists reward kinds as constants, from BOOST5MIN through UNLOCKNEXT.
 */
using UnityEngine.UI;


public enum RewardType
{
    BOOST5MIN,
    CONTINUE,
    DOUBLECOINS,
    DOUBLEOFFLINE,
    DOUBLELEVELUP,
    FLYBIRD,
    UNLOCKNEXT
}
