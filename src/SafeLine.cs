/*
 * A Line variant that marks one or two of its tiles unavailable and shows a bridge on each. pop
 * tweens the visible bridges up once, until unpop shrinks every bridge to zero and clears popped.
 * The PrevLine setter picks the bridges' sorting order from the previous line.
 */
using UnityEngine;
using Holoville.HOTween;


public class SafeLine : Line {
	
	public GameObject[] bridges;
	 
	public override void init()
	{
		base.init ();
		family = FAMILY_SAFE;

		// Half the time one random tile of 0..4; otherwise one of 0..1 and one of 2..4, so the two
		// never coincide.
		if(Random.Range(0,2) == 0)
			availableTiles[Random.Range(0,5)] = false;
		else
		{
			int i = Random.Range(0,2);
			availableTiles[i] = false;
			i = Random.Range(2,5);
			availableTiles[i] = false;

		}

		for(int i = 0; i<availableTiles.Length; i++)
		{
			// bridges needs at least as many entries as availableTiles.
			bridges[i].SetActive(!availableTiles[i]);
		}
	}

	public override void pop ()
	{
		base.pop ();
		// Base pop runs on every call; the bridge tween runs only on the first call after unpop.
		if(popped)
			return;
		popped = true;
		
		for(int i = 0 ; i < bridges.Length; i++)
		{
			if(bridges[i].activeSelf)
			{
				HOTween.To(bridges[i].transform, 0.5f, "localScale", new Vector3(0.95f,0.95f,1));
			}
		}
		
	}
	public override void unpop ()
	{
		for(int i = 0 ; i < bridges.Length; i++)
		{
			bridges[i].transform.localScale = Vector3.zero;
		}
		popped = false;
	}
	
	void Update()
	{
	}

	private void hideTop()
	{
		transform.FindChild("rive").gameObject.SetActive(false);
			
	}

	public override Line PrevLine {
		get {
			return base.PrevLine;
		}
		set {
			base.PrevLine = value;

			if(prevLine.family != Line.FAMILY_EARTH && prevLine.family != Line.FAMILY_SAFE)
			{
				setOrderLayer(50);
			}
			else
			{
				// An earth or safe previous line puts the bridges one layer below it and requires
				// that line to carry an Earthline component; any other line gives 50.
				setOrderLayer(prevLine.GetComponent<Earthline>().layer - 1);
			}
		}
	}

	public void setOrderLayer(int orderLayer)
	{
		layer = orderLayer;
		for(int i = 0; i < bridges.Length ; i++)
		{
			bridges[i].GetComponent<SpriteRenderer>().sortingOrder = layer;
		}
	}

}
