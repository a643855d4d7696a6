using System;
using UnityEngine;

/// <summary>
/// Base for a lane; subclasses set family and type in init, which Awake calls after tileSize is
/// read.
/// </summary>
public class Line : MonoBehaviour
{
    /// <summary>
    /// Les earthline et les waterline sont dans les même familles.
    /// on a besoin de voir si le joueur s'accroche (sur une Earthline) ou a besoin d'un coup de deboost (sur une Waterline)
    /// </summary>
    public const String FAMILY_EARTH = "earth";
    public const String FAMILY_WATER = "water";
    public const String FAMILY_SAFE = "safe";

    protected int minSpacing;
    protected int maxSpacing;
    /// <summary>
    /// Sert a ajouter des jeux de données aux scripts de loader
    /// </summary>
    public bool[] availableTiles;

    /// <summary>
    /// Sert a savoir le type de la ligne (terre/eau)
    /// </summary>
    public bool isEarth;

   

    /// <summary>
    /// Lien vers la ligne précédente !
    /// </summary>
    protected Line prevLine;
    /// <summary>
    /// Lien vers la ligne suivante !
    /// </summary>
    protected Line nextLine;


    /// <summary>
    /// Voir famille. 
    /// </summary>
    public string family;

    /// <summary>
    /// Le type de ligne (lion, elephant, etc..)
    /// </summary>
    public string type;

    protected float tileSize;


    public bool popped;

    public int layer = 50;

    void Awake()
    {
        // All five tile slots start available.
        availableTiles = new bool[5];
        for (int i = 0; i < 5; i++)
        {
            availableTiles[i] = true;
        }

        // Read before init so subclasses can use tileSize there.
        tileSize = Engine.tileSize;

        init();
    }

    public virtual void pop()
    {
        var animals = GetComponentsInChildren<AnimalScript>();
        for (int i = 0; i < animals.Length; i++)
        {
            // Velocity is the negated speed, so animals move opposite to their speed sign.
            animals[i].rigidbody2D.velocity = new Vector2(-animals[i].speed, 0);
        }
    }

    public virtual void unpop()
    {
        var animals = GetComponentsInChildren<AnimalScript>();
        for (int i = 0; i < animals.Length; i++)
        {
            // Unpop hides animals by zero scale rather than deactivating them.
            animals[i].transform.localScale = Vector3.zero;
            animals[i].popped = false;
        }
        popped = false;
    }

    public virtual void activeCollider(bool b)
    {
        Collider2D[] colls = GetComponentsInChildren<Collider2D>();
        for (int i = 0; i < colls.Length; i++)
        {
            colls[i].enabled = b;
        }
    }

    public virtual void init()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void setEarthType(bool b)
    {
        // Exactly one of the two earth visuals is active at a time.
        transform.FindChild("LineEarth1").gameObject.SetActive(b);
        transform.FindChild("LineEarth2").gameObject.SetActive(!b);
    }

    public virtual Line PrevLine
    {
        get { return prevLine; }
        set { prevLine = value; }
    }

    public virtual Line NextLine
    {
        get { return nextLine; }
        set { nextLine = value; }
    }
}
