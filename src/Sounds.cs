/*
 * Resource paths of sound clips; AudioEngine loads and caches each clip by its path.
 */
using UnityEngine;

public class Sounds  {

	public static string AMBIANT = "Sounds/ambiant";
	public static string LION = "Sounds/lion";
	public static string ELEPHANT = "Sounds/elephant";
	public static string ZEBRA = "Sounds/zebre";
	public static string IMPACT = "Sounds/impact";
	public static string PLOUF = "Sounds/plouf";
	public static string STEP = "Sounds/step";
}
