/*
 * Drives a piece that moves between five lanes, -2 to 2. Start caches the tile size and starting
 * position, and Update derives the lane from the local x. Standing on a Movable makes the piece
 * ride it. Touching Water while not riding, or touching a Splashable, calls lose, which disables
 * the collider and fires MyLoseDelegate. move changes the lane within range and either tweens or
 * snaps the position.
 */
using UnityEngine;
using Holoville.HOTween;


public class PurplzScript : MonoBehaviour {

	public float targetY;
	public float targetX;
	public int tile;
	public Line line;
	private float tileSize;
	public bool isLosing;
	public AnimalScript movable;

	public Animator animator;

	// Use this for initialization
	void Start () {
		tileSize = Engine.tileSize;
		targetY = transform.localPosition.y;
		targetX = transform.localPosition.x;
		animator.Play("PurplzUp");
	}
	
	// Update is called once per frame
	void Update () {
		// Recomputed every frame from x, e.g. x = 1.9 tiles rounds to lane 2, so the lane tracks
		// tweens and riding drift.
		tile= Mathf.RoundToInt(transform.localPosition.x / tileSize);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Movable" && !isLosing)
		{		
			movable = other.gameObject.GetComponent<AnimalScript>();
			// Rides the Movable by taking its speed as a negated x velocity; ignored once isLosing
			// is set.
			rigidbody2D.velocity = new Vector2(-other.gameObject.GetComponent<AnimalScript>().speed, 0);
		}
		else if(other.gameObject.tag == "Water" && movable == null)
		{
			// Water only counts while nothing is being ridden, so water can be crossed on a
			// Movable.
			lose();
			animator.SetBool("isWater", true);
			AudioEngine.Instance.PlaySound(Sounds.PLOUF);
			this.GetComponentInChildren<SpriteRenderer>().sortingOrder = 4;
			transform.FindChild("purplz/eyes").gameObject.SetActive(false);
		}
		else if(other.gameObject.tag == "Splashable")
		{
			rigidbody2D.velocity = new Vector2(0, 0);
			AudioEngine.Instance.PlaySound(Sounds.IMPACT);
			HOTween.To(transform, 0.2f , "localPosition",new Vector3(transform.localPosition.x,other.gameObject.transform.parent.transform.localPosition.y,0));
			animator.SetBool("isSplash", true);
			lose ();

		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		// Covers the ride ending over water: OnTriggerExit2D clears movable, then the next stay
		// callback triggers the loss; isLosing stops a repeat.
		if(!isLosing && movable == null && other.gameObject.tag == "Water")
		{
			lose();
			HOTween.To(transform, 0.2f , "localPosition",new Vector3(transform.localPosition.x,other.gameObject.transform.parent.transform.localPosition.y,0));
			animator.SetBool("isWater", true);
			AudioEngine.Instance.PlaySound(Sounds.PLOUF);
			this.GetComponentInChildren<SpriteRenderer>().sortingOrder = 4;
			transform.FindChild("purplz/eyes").gameObject.SetActive(false);
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "Movable"){
			movable = null;
			// Leaving the Movable stops the drift; any water still underneath is handled by
			// OnTriggerStay2D.
			rigidbody2D.velocity = new Vector2(0, 0);
		}
	}

	public delegate void LoseDelegate();
	public LoseDelegate MyLoseDelegate{
				get;
				set;
	}
	
	public void lose()
	{
		isLosing = true;
		// Disabling the collider stops further trigger callbacks, so a trigger-driven loss happens
		// once.
		GetComponent<Collider2D>().enabled = false;

		if(MyLoseDelegate != null)
		{
			MyLoseDelegate();
		}

	
	}

	public int Tile{
		get{ return tile; } 
		// Clamps to -2..2, e.g. setting 5 stores 2.
		set{ tile = value;
			if(tile < -2){
				tile =-2;
			}
			if(tile >2){
				tile =2;
			}
		}
	}
	public void move(int x, bool anim)
	{
		if (x > 0) {
			animator.Play("PurplzRight");
		}else if(x < 0){
			animator.Play("PurplzLeft");
		}


		AudioEngine.Instance.PlaySound(Sounds.STEP,false,0.3f);
		// A step that would leave -2..2 is dropped, but the sound and turn animation still play.
		if(tile+x >= -2 && tile+x <=2)
			Tile += x;
		if(anim){
			// Target x is lane times tileSize, e.g. lane -1 gives -tileSize, reached by a 0.2 s
			// ease-out tween.
			HOTween.To(transform, 0.2f , "localPosition",new Vector3(tile * tileSize, transform.localPosition.y,1),false,EaseType.EaseOutQuad,0);
		}
	}
	/// <summary>
	/// Places the player instantly with no tween. A step that would leave the lanes -2..2 is
	/// ignored.
	/// </summary>
	public void move(int x)
	{
		if(tile+x >= -2 && tile+x <= 2)
			tile += x;
		// Writes the field directly, bypassing the Tile clamp; the range check above keeps the
		// lane in bounds.
		transform.localPosition = new Vector3(tile * tileSize, transform.localPosition.y,1);
	}
}
