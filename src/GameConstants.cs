/*
 * Static fields shared across all scripts; the integer starts at one.
 */
using UnityEngine;

public static class GameConstants {

    public static bool soomlaInit=false;
    public static bool animalPicked =false;
    public static int enviormentNo=1; 

}
