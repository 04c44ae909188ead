// Stand-in for the third-party car controller on the level's taxis: only the maxspeed manager sets.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float maxspeed;
}
