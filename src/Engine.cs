/*
 * Runs one game session: it waits for the background to finish its layout, places the player on a
 * starting line, and holds time at zero until the first click. Gestures then move the player
 * between lines and sideways, which updates score and difficulty. A lose condition leads to
 * endGame, which reports the score and destroys this object.
 */
using UnityEngine;
using Holoville.HOTween;
using System;
public class Engine : MonoBehaviour {

	public PurplzScript purplz;
	public BackgroundScript background;
	public GameObject camera;
	/// <summary>
	/// Shared with BackgroundScript as the vertical spacing between lines.
	/// </summary>
	public static float tileSize =1.2f ;
	public GameObject ftu;
	public UILabel scoreTxt;
	private bool initialized;
	private bool isLose;
	private bool isStarted;
	private Line currentLine;

	private float newPosBackground;


	
	private MouseGesture _Gesture;

	private int score;
	/// <summary>
	/// Counts steps taken backward; forward steps pay these back before any score is given.
	/// </summary>
	private int countBack;

	// Use this for initialization
	void Awake () {
		if(background.initialized){
			init();
		}
	}

	void init(){
		playAleaSound();
		// Freezes play until startGame sets the time scale back to 1.
		Time.timeScale = 0;
		AudioEngine.Instance.PlaySound( Sounds.AMBIANT, true, 0.5f );
		initialized = true;
		camera.transform.localPosition = new Vector3(0,-tileSize*5,0);
		// Index 3 is the fourth of the ten opening lines laid out by BackgroundScript.Start.
		CurrentLine = background.usedLines[3].GetComponent<Line>(); 
		purplz.transform.localPosition = new Vector3(0,CurrentLine.transform.localPosition.y,1);
		purplz.MyLoseDelegate = new PurplzScript.LoseDelegate( onLoseGame );
	}

	private void playAleaSound(){

		// Integer Range, so alea is 0, 1 or 2, and the next call comes 3 to 9 seconds later.
		int alea = UnityEngine.Random.Range(0,3);
		if(alea == 0) AudioEngine.Instance.PlaySound( Sounds.ELEPHANT, false, 0.3f );
		else if(alea == 1) AudioEngine.Instance.PlaySound( Sounds.ZEBRA, false, 0.3f );
		if(alea == 2) AudioEngine.Instance.PlaySound( Sounds.LION, false, 0.3f );
		Invoke( "playAleaSound", UnityEngine.Random.Range(3,10) );

	}
	public Line CurrentLine{
		get { return currentLine; }
		set { 
			// Only the current line and the one below it keep active colliders.
			if(currentLine && currentLine.PrevLine) currentLine.PrevLine.activeCollider(false);
			currentLine = value; 
			currentLine.activeCollider(true);
			if(currentLine.PrevLine) currentLine.PrevLine.activeCollider(true);

			HOTween.To( purplz.transform, 0.2f,"localPosition", new Vector3(purplz.tile*tileSize,currentLine.transform.localPosition.y,1));

		
			// Once the new line sits above zero in summed height, the background tweens down by
			// one tile; newPosBackground adds up these shifts.
			if(CurrentLine.transform.localPosition.y + background.transform.localPosition.y + camera.transform.localPosition.y >0){
				newPosBackground -=tileSize;
				HOTween.To( background.transform, 0.9f,"localPosition", new Vector3(0,newPosBackground,1));
			}
		}
	}

	void FixedUpdate(){
		if(!initialized || isLose) return;
		// Moves the camera down a little on each fixed step until the game is lost.
		camera.transform.Translate(0,-0.005f,0);
	}

	void startGame(){
		isStarted = true;
		ftu.SetActive(false);
		Time.timeScale = 1;
		_CreateGestures();
		
	}

	void onLoseGame(){
		_Gesture.OnGestureEvent = null;
		isLose = true;
		purplz.MyLoseDelegate = null;
		Invoke("endGame",2);
		
	}

	/// <summary>
	/// Overload used when the player leaves the screen; it also turns on the camera shake.
	/// </summary>
	void onLoseGame(float time){
		_Gesture.OnGestureEvent = null;
		Camera.main.GetComponent<CameraShake>().enabled = true;
		isLose = true;
		purplz.MyLoseDelegate = null;
		Invoke("endGame",time);
		
	}
	void endGame(){
		AudioEngine.Instance.StopSound( Sounds.AMBIANT );
		AudioEngine.Instance.stopAllSounds();
		Navigation.EndGame.Call(score);
		GC.Collect();
		Holoville.HOTween.HOTween.Kill();
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
		if(isLose) return;

		// si on passe a cote d'une bouale latérale
		if(purplz.transform.localPosition.x < -2.5f*tileSize && purplz.movable != null){
			isLose = true;
			purplz.movable.unpop();
			purplz.movable.rigidbody2D.velocity = new Vector2(0,0); 
			purplz.rigidbody2D.velocity = new Vector2(0,0);
			_Gesture.OnGestureEvent = null;
			return;
		}
		if(!initialized){
			if(background.initialized){
				init();
			}
			return;
		}
		if(!isStarted){
			 if(Input.GetMouseButtonDown(0)){
				startGame();
				return;
			}
		}

		// si on passe a cote de l'ecran
		if(purplz.transform.localPosition.y + background.transform.localPosition.y + camera.transform.localPosition.y <-5*tileSize){
			onLoseGame(1);
			return;
		}
	}

	public int Score{
		set { score = value; scoreTxt.text = score.ToString();
		// UPDATE DIFFICULTY
			if(score%10 == 0 && background.GetComponent<BackgroundScript>().probaZones > 15){
				background.GetComponent<BackgroundScript>().probaZones--;
			}
		}
		get { return score;}
	}


	void _CreateGestures()
	{
		_Gesture = gameObject.AddComponent("MouseGesture") as MouseGesture;
		
		// Registers the gesture names that _OnGestureEvent matches against.
		_Gesture.AddGesture("R","0");
		_Gesture.AddGesture("U","6");
		_Gesture.AddGesture("B","2");
		_Gesture.AddGesture("L","4");
		_Gesture.AddGesture("TAP",".");
		
		_Gesture.OnGestureEvent = _OnGestureEvent;
	}
	  
	void _OnGestureEvent(GestureEvent gestureEvent)
	{
		switch(gestureEvent.Type)
		{
		case "startCapture":
			break;
		case "stopCapture":
			break;
		case "capturing":
			break;
		case "gestureTap":
			Debug.Log("tap");
			// availableTiles is indexed by Tile+2, so Tile 0 checks index 2 on the next line.
			if(currentLine.NextLine != null && currentLine.NextLine.availableTiles[purplz.Tile+2]){
				AudioEngine.Instance.PlaySound( Sounds.STEP, false, 0.3f );
				CurrentLine = currentLine.NextLine;
				if(countBack == 0){
					Score++;
				}else { countBack--;}
			}
			
			
			break;
		case "gestureMatch":
			{
				Debug.Log("gesture match "+gestureEvent.Datas);
				if(gestureEvent.Datas == "R"){
					// Moving right checks the tile one to the right, Tile+3, and stops at Tile 2;
					// moving left checks Tile+1.
					if(purplz.Tile<2 && currentLine.availableTiles[purplz.Tile+3])
						purplz.move(1);
				}
				else if(gestureEvent.Datas == "U" || gestureEvent.Datas == "TAP")
				{
					if(currentLine.NextLine != null && currentLine.NextLine.availableTiles[purplz.Tile+2]){
						AudioEngine.Instance.PlaySound( Sounds.STEP, false, 0.3f );
						CurrentLine = currentLine.NextLine;
						if(countBack == 0){
							Score++;
						}else { countBack--;}
					}



				}
				else if(gestureEvent.Datas == "B"){
					if(currentLine.PrevLine != null  && currentLine.PrevLine.availableTiles[purplz.Tile+2]){
						CurrentLine = currentLine.PrevLine;
						countBack++;
						AudioEngine.Instance.PlaySound( Sounds.STEP, false, 0.3f );
					}
				}
				else if(gestureEvent.Datas == "L"){
					if(purplz.Tile>-2 && currentLine.availableTiles[purplz.Tile+1])
						purplz.move(-1);
				}
				break;
			}
		}
	}
}
