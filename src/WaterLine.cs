/*
 * A water Line holding a row of objects spawned from the Log or Croco prefab. Setting Type sets
 * the spacing and creates two or three objects spaced minSpacing to maxSpacing tiles apart. Update
 * moves the first object back to the right once it has passed far enough left, so the list stays
 * ordered left to right. pop forwards to each object, once until popped is reset.
 */
using UnityEngine;
using System.Collections.Generic;


public class WaterLine : Line {

	GameObject animal;
	private List<GameObject> animals;
	public override void init()
	{
		base.init ();

		family = FAMILY_WATER;
	}
	
	// Update is called once per frame
	void Update () {
		if(animals != null && animals.Count >0){
			// Only the first entry is checked, because recycled objects go to the end; e.g.
			// tileSize 1 and size 2 recycle once x < -6.
			if(animals[0].transform.localPosition.x < -tileSize*4-animals[0].GetComponent<AnimalScript>().size){
				animal=animals[0];
				float t=tileSize*4;
				if(animals.Count >1){
					// Respawns at 4 tiles right, or further when that would sit closer than
					// minSpacing tiles to the last animal.
					if(t<animals[animals.Count-1].transform.localPosition.x+minSpacing*tileSize){
						// Example: tileSize 1, last object at x 3, minSpacing 4: 4 < 7, so t = 3
						// plus a random minSpacing..maxSpacing tiles.
						t=animals[animals.Count-1].transform.localPosition.x+Random.Range(minSpacing,maxSpacing)*tileSize;
					}
				}
					
				animal.transform.localPosition=new Vector3(t,0,0);
				animals.Add(animals[0]);
				animals.RemoveAt(0);
				animal.GetComponent<AnimalScript>().pop();
			}
		}
	}
	public override void pop ()
	{
		base.pop ();
		if(popped)
			return;
		popped = true;
		
		// An unmatched Type creates no objects, so there is nothing to pop.
		if(animals == null)
			return;
		for(int i = 0 ; i < animals.Count ; i++)
		{
			animals[i].GetComponent<AnimalScript>().pop();
		}
		
	}

	private void createAnimals(Object animalBase,int quantity)
	{	
		animals= new List<GameObject>();
		int j;
		// Integer Random.Range excludes its maximum, so the row starts at tile -2..1.
		float startPos = (Random.Range(-2,2)*tileSize);
		for(j=0;j<quantity;j++){
			animal = Instantiate(animalBase) as GameObject;
			animal.transform.parent = transform;
			animal.transform.localScale = Vector3.one;
			animal.transform.localPosition = new Vector3(startPos,0,0);
			startPos+=Random.Range(minSpacing,maxSpacing)*tileSize;
			animals.Add(animal);
		}

		
	}

	public string Type {
		get {
			return type;
		}
		set {
			type = value;

			switch(type)
			{
				case "log":
					minSpacing = 4;
					maxSpacing = 7;
					// Random.Range(2,4) yields 2 or 3 objects.
					createAnimals(Resources.Load("Prefabs/Log"),Random.Range(2,4));
					break;
				case "croco":
					minSpacing = 4;
					maxSpacing = 7;
					createAnimals(Resources.Load("Prefabs/Croco"),Random.Range(2,4));
					break;
				
			}
		}
	}

	public override Line NextLine {
		get {
			return base.NextLine;
		}
		set {
			base.NextLine = value;
			// Hides the child "rive" when the next line is also water.
			if(nextLine.family == Line.FAMILY_WATER)
			hideTop();
		}
	}


	private void hideTop()
	{
		transform.FindChild("rive").gameObject.SetActive(false);
		
	}
}
