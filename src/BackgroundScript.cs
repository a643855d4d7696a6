/*
 * Builds and scrolls the endless column of ground lines the player walks up. Start lays out an
 * opening run of lines, and activeLine links each new line to the previous one and alternates the
 * earth look. Each frame, Update destroys the bottom line once it falls far enough and calls
 * createLine for a new one at the top. createLine picks a random family and animal, rejects
 * repeats, and tries again. posY is the next free height, and usedLines is kept in order from
 * bottom to top.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundScript : MonoBehaviour {

	public GameObject earth;
	public GameObject water;
	public GameObject safe;
	
	public GameObject ftuLine;

	/// <summary>
	/// Ordered bottom to top; the last entry is the newest line, and new lines are compared against
	/// it and linked to it.
	/// </summary>
	public List<GameObject> usedLines = new List<GameObject>();

	/// <summary>
	/// Upper bound of the random roll in createLine; rolls 14 and above give a safe line, so
	/// lowering it toward 15 leaves fewer safe lines.
	/// </summary>
	public int probaZones = 20;

	private float posYBase;
	private float posY;
	private float tileSize;
	private float camHeight;
	public bool initialized;

	/// <summary>
	/// Flipped after each earth line so consecutive earth lines alternate their type.
	/// </summary>
	private bool prevTypeEarth = true;


	// Use this for initialization
	void Start () {

		tileSize = Engine.tileSize;
		camHeight= 2 * Camera.main.orthographicSize;

		posY = posYBase;

		// Opening layout is six plain earth lines, then a first-time-use earth line, a safe line,
		// a second one and another safe line, ten in total.
		for(int i=0;i<6;i++){
			GameObject line = Instantiate(earth) as GameObject;
			line.transform.parent = transform;
			line.transform.localPosition = new Vector3(0,posY,0);
			activeLine(line);
			posY += tileSize;
			line.name = "lineFtu";
		}

		GameObject ftu1 = Instantiate(earth) as GameObject;
		ftu1.transform.parent = transform;
		ftu1.transform.localPosition = new Vector3(0,posY,0);
		Earthline earthFtu1 = ftu1.GetComponent<Earthline>() as Earthline;
		earthFtu1.createFtu1();


		activeLine(ftu1);
		posY += tileSize;

		ftu1.name = "lineFtu";

		
		GameObject safe1 = Instantiate(safe) as GameObject;
		safe1.transform.parent = transform;
		safe1.transform.localPosition = new Vector3(0,posY,0);
		
		activeLine(safe1);
		posY += tileSize;

	
		safe1.name = "lineFtu";

		GameObject ftu2 = Instantiate(earth) as GameObject;
		ftu2.transform.parent = transform;
		ftu2.transform.localPosition = new Vector3(0,posY,0);
		Earthline earthFtu2 = ftu2.GetComponent<Earthline>() as Earthline;
		earthFtu2.createFtu2();

		activeLine(ftu2);
		posY += tileSize;
		// Engine polls this flag before it reads usedLines[3], and it is set while Start is still
		// running.
		initialized = true;

		ftu2.name = "lineFtu";

		GameObject safe2 = Instantiate(safe) as GameObject;
		safe2.transform.parent = transform;
		safe2.transform.localPosition = new Vector3(0,posY,0);
		
		activeLine(safe2);
		posY += tileSize;

		safe2.name = "lineFtu";
	}

	int randomSort(object a, object b){

		return Random.Range(-1,2);
	}

	void activeLine(GameObject line){
		line.SetActive(true);
		// Linking both ways lets Engine step forward and back through the lines.
		if(usedLines.Count>0){
			line.GetComponent<Line>().PrevLine = usedLines[usedLines.Count-1].GetComponent<Line>();
			usedLines[usedLines.Count-1].GetComponent<Line>().NextLine = line.GetComponent<Line>();
			
		}
		usedLines.Add(line);

		if(line.GetComponent<Line>().isEarth == true)
		{
			line.GetComponent<Line>().setEarthType(this.prevTypeEarth);
			prevTypeEarth = !prevTypeEarth;
		}

	}

	// Update is called once per frame
	void Update () {
		// Adds the background, its parent and the line's local heights; once the bottom line
		// reaches -6.9 it is replaced by a new one at the top.
		if(transform.localPosition.y+transform.parent.localPosition.y+usedLines[0].transform.localPosition.y <= -6.9f){
			disposeLine( usedLines[0] );
			createLine();
		}
		for(int i=0;i<usedLines.Count;i++){
			// Every line whose summed height is below 3.7 gets pop() on each frame.
			if(transform.localPosition.y+transform.parent.localPosition.y+usedLines[i].transform.localPosition.y < 3.7f){
				GameObject line = usedLines[i];
				Line l = line.GetComponent<Line>() as Line;

				l.pop();
			}
		}
	}

	void createLine(){

		// With probaZones 20: 0-4 elephant, 5-6 lion, 7-9 zebra, 10-11 croco, 12-13 log, 14-19
		// safe (6 in 20).
		int chanceObstaclePattern = Random.Range(0,probaZones);
		GameObject line;
		if(chanceObstaclePattern <5){
			 line = createLine("earth","elephant");
		}else if(chanceObstaclePattern <7){
			line = createLine("earth","lion");
		}else if(chanceObstaclePattern <10){
			line = createLine("earth","zebra");
		}else if(chanceObstaclePattern <12){
			line = createLine("water","croco");
		}else if(chanceObstaclePattern <14){
			line = createLine("water","log");
		}else { line = createLine("safe","");}
	
		// Kept inactive until it passes the checks; activeLine turns it on.
		line.SetActive(false);
		Line lineScript = line.GetComponent<Line>() as Line;
		// interdiction : safe then safe
		if(lineScript.family == "safe" && usedLines[usedLines.Count-1].GetComponent<Line>().family == "safe"){
			disposeLine(line);
			createLine();
			return;
		}

		// interdiction 2 water then croco or log
		if(lineScript.family == "water"){
			// Rejects a third water line in a row.
			if(isMoreTwoWaters()){
				disposeLine(line);
				createLine();
				return;
			}
		}
		// Rejects the same animal type twice in a row; each rejection destroys the line and rolls
		// again.
		if(lineScript.type == usedLines[usedLines.Count-1].GetComponent<Line>().type){
			disposeLine(line);
			createLine();
			return;
		}
		activeLine(line);
		line.transform.localPosition = new Vector3(0,posY,0);
		posY += tileSize;
	}

	GameObject createLine(string family, string type){
		 GameObject line;
		if(family == "earth"){
			line = Instantiate(earth) as GameObject;
			(line.GetComponent<Earthline>() as Earthline).Type = type;
			line.name = "line"+type;
		}
		else if(family == "water")
		{
			line = Instantiate(water) as GameObject;
			(line.GetComponent<WaterLine>() as WaterLine).Type = type;
			line.name = "line"+type;
		}else {
			line = Instantiate(safe) as GameObject;
			line.name = "lineSafe";
		}
		line.transform.parent = transform;
		return line;
	}


	void createPool(){
		for(int i=0;i<3;i++){

			createLine("earth","elephant");
			createLine("earth","zebra");
			createLine("earth","lion");
			createLine("water","log");
			createLine("water","croco");
			createLine("safe","");
		}
	}

	bool isMoreTwoWaters(){
		// Looks only at the last two lines and returns true when both are water.
		for(int i=usedLines.Count-2;i<usedLines.Count;i++){
			if(usedLines[i].GetComponent<Line>().family != "water") return false;
		}
		return true;
	}

	void disposeLine(GameObject line){
		usedLines.Remove(line);
		Destroy(line);
	}
}
