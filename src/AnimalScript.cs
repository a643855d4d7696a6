using UnityEngine;

/// <summary>
/// An animal, log or crocodile walking along its row. pop shows it and unpop hides it by zero scale.
/// </summary>
public class AnimalScript : MonoBehaviour {

	public float speed;
	/// <summary>
	/// The width the rows add when recycling the animal from one edge to the other.
	/// </summary>
	public float size;
	public bool isFtu;
	public bool popped;

	public float Speed{
		get { return speed; }
		set { speed = value; }
	}

	public void pop(){
		if(popped)
			return;
		popped = true;
		transform.localScale = Vector3.one;
	}

	public void unpop(){
		transform.localScale = Vector3.zero;
		popped = false;
	}
}
