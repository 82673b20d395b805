/*
 * Exposes one static flag, shared by every instance and scene.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour
{

    public static bool soomlaInit=false;

}
