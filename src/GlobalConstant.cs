/*
 * Static flags shared across scripts; GameManager and GamePlay use isGameOver and isGameStarted to
 * control the round clock.
 */
using UnityEngine;

public class GlobalConstant : MonoBehaviour {

    public static bool isGameOver;
    public static bool isGameStarted;
	public static bool isbuyItem;
	public static bool isGunStor;
	public static bool isPause;
	public static int watchVideo = 1;

	public GlobalConstant (){
	}
}
