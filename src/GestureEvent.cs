/*
 * Carries a gesture notification: a type, which is one of the string constants below, plus the
 * matched gesture's data string and its match cost.
 */
using System;

public class GestureEvent {

	public const String START_CAPTURE = "startCapture";
	public const String STOP_CAPTURE = "stopCapture";
	public const String CAPTURING = "capturing";
	public const String GESTURE_TAP = "gestureTap";
	public const String GESTURE_MATCH = "gestureMatch";
	public const String GESTURE_NO_MATCH = "gestureNoMatch";

	public GestureEvent ( string type ) {
		Type = type;
	}

	/// <summary>
	/// Used for matches. Fiability holds the path cost, where lower means closer.
	/// </summary>
	public GestureEvent ( string type, string datas, int fiability ) {
		Type = type;
		Datas = datas;
		Fiability = fiability;
	}

	public string Type { get; set; }

	public string Datas { get; set; }

	public int Fiability { get; set; }
}
