/*
 * Runs one ground lane of animals scrolling across the screen. Setting Type sets the spacing and
 * spawns one or two animals a random number of whole tiles apart; the createFtu methods place a
 * single flagged animal instead. Update watches the front animal and, once it passes the left
 * edge, moves it back past the right edge and rotates it to the end of the list, keeping the list
 * in front-to-back order. The PrevLine setter chooses the sorting layer for all the animals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Earthline : Line {
    private GameObject animal;
    private List<GameObject> animals;
    private static Dictionary<string, int> cv;
    /// <summary>
    /// Either 1 or -1. In the two-prefab and Girafe paths it flips the lane's x scale and the
    /// animals' speed.
    /// </summary>
    int direction = 1;

    public Earthline()
        : base() {
    }

    public override void init()
    {
        base.init();
        layer = 50;
        family = Line.FAMILY_EARTH;
        // Range(0,2) on ints yields 0 or 1, so each lane gets either direction with equal odds.
        if(UnityEngine.Random.Range(0,2)==0)
        {
            direction = -1;
        }
    }

    void Update()
    {
        if (animals != null && animals.Count > 0)
        {
            // Only the front animal is tested, which relies on the list staying in positional
            // order. Example with tileSize 1 and size 0.5: the animal is recycled once its x drops
            // below -4.5.
            if (animals[0].transform.localPosition.x < -tileSize * 4 - animals[0].GetComponent<AnimalScript>().size)
            {
                animal = animals[0];



                float newX = tileSize*4 + animals[0].GetComponent<AnimalScript>().size;

                if (animals.Count > 1)
                {
                    // Keep at least minSpacing tiles behind the last animal; without this a recycled
                    // animal could overlap the one already queued.
                    if ((newX) < animals[animals.Count - 1].transform.localPosition.x + minSpacing * tileSize)
                    {
                        // The int spacing fields use the int overload, whose upper bound is
                        // excluded. Elephants land 5 to 7 tiles past the last animal, and zebras
                        // and lions exactly 5.
                        newX = animals[animals.Count - 1].transform.localPosition.x + UnityEngine.Random.Range(minSpacing, maxSpacing) * tileSize;
                    }
                }

                animal.transform.localPosition = new Vector3(newX, 0, 0);



                animals.Add(animals[0]);
                animals.RemoveAt(0);
            }
        }
    }

    public override void pop()
    {
        base.pop();
        // base.pop has already set the child velocities. The popped flag makes each AnimalScript's
        // pop run only once per lane until unpop clears it.
        if (popped)
            return;

        popped = true;

        if (animals == null)
            return;

        foreach (var animal in animals)
        {
            animal.GetComponent<AnimalScript>().pop();

        }
    }

    #region create type
    void createAnimals(UnityEngine.Object animalBase, int quantity)
    {

        animals = new List<GameObject>();
        int i;
        // The start offset is -2, -1, 0 or 1 tiles, because the int Range excludes 2.
        float position = UnityEngine.Random.Range(-2, 2) * tileSize;
        for (i = 0; i < quantity; i++)
        {
            animal = Instantiate(animalBase) as GameObject;
            animal.transform.parent = transform;
            animal.transform.localScale = Vector3.one;
            animal.transform.localPosition = new Vector3(position, 0, 0);
            position += UnityEngine.Random.Range(minSpacing, maxSpacing)*tileSize;
            animals.Add(animal);
        }
    }

    /// <summary>
    /// Places a single flagged elephant at a fixed x of 2.3. Direction is not applied here and no
    /// spacing is set.
    /// </summary>
    public void createFtu1()
    {
        type = "elephant";
        animals = new List<GameObject>();
        animal = Instantiate(Resources.Load("Prefabs/Elephant")) as GameObject;
        animal.transform.parent = transform;
        animal.GetComponent<AnimalScript>().isFtu = true;
        animal.transform.localScale = Vector3.one;
        animal.transform.localPosition = new Vector3(2.3f, 0, 0);
        animals.Add(animal);
    }

    public void createFtu2()
    {
        type = "zebra";
        transform.localScale = new Vector2(direction * transform.localScale.x, transform.localScale.y);
        animals = new List<GameObject>();
        animal = Instantiate(Resources.Load("Prefabs/Girafe")) as GameObject;
        animal.transform.parent = transform;
        animal.transform.localScale = Vector3.one;
        animal.transform.localPosition = new Vector3(6, 0, 0);
        animals.Add(animal);
        animal.GetComponent<AnimalScript>().isFtu = true;
        animal.GetComponent<AnimalScript>().Speed = animal.GetComponent<AnimalScript>().Speed * direction;
        animal.transform.localScale = Vector3.one;

    }

    void createAnimals(UnityEngine.Object animalBase, UnityEngine.Object animalBase2, int quantity)
    {
        animals = new List<GameObject>();
        int i;
        float position = UnityEngine.Random.Range(-2, 2) * tileSize;
        for (i = 0; i < quantity; i++)
        {
            int choose = UnityEngine.Random.Range(0, 2);
            if (choose == 0)
            {
                animal = Instantiate(animalBase) as GameObject;
            }
            else
            {
                animal = Instantiate(animalBase2) as GameObject;
            }

            animal.GetComponent<AnimalScript>().Speed = animal.GetComponent<AnimalScript>().Speed * direction;
            animal.transform.parent = transform;
            animal.transform.localScale = Vector3.one;
            animal.transform.localPosition = new Vector3(position, 0, 0);
            position += UnityEngine.Random.Range(minSpacing, maxSpacing)*tileSize;
            animals.Add(animal);
        }

        transform.localScale = new Vector2(direction * transform.localScale.x, transform.localScale.y);
    }
    #endregion

    public override Line PrevLine
    {
        get
        {
            return base.PrevLine;
        }
        set
        {
            base.PrevLine = value;

            // A lane after a line that is neither earth nor safe restarts at layer 50. After an
            // earth or safe line, each lane sits one order lower, for example 50, 49, 48, so
            // earlier lanes draw on top.
            if (prevLine.family != Line.FAMILY_EARTH && prevLine.family != Line.FAMILY_SAFE)
            {
                setOrderLayer(50);
            }
            else
            {
                setOrderLayer(prevLine.GetComponent<Line>().layer - 1);
            }
        }
    }

    /// <summary>
    /// Records the layer even when there are no animals yet. Only animals that exist now get the
    /// new sortingOrder; animals created later are not updated.
    /// </summary>
    public void setOrderLayer(int orderLayer)
    {
        layer = orderLayer;
        if(animals==null)
            return;

        for (int i = 0;i<animals.Count;i++)
        {
            animals[i].GetComponentInChildren<SpriteRenderer>().sortingOrder = layer;
        }
    }

    /// <summary>
    /// Setting Type spawns the animals. An unknown value stores the name and spawns nothing.
    /// </summary>
    public string Type
    {
        get { return type; }
        set
        {
            type = value;
            switch (type)
            {
                case "elephant":
                    minSpacing = 5;
                    maxSpacing = 8;
                    // Range(1,3) gives one or two animals.
                    createAnimals(Resources.Load("Prefabs/Elephant"), UnityEngine.Random.Range(1, 3));
                    break;
                case "zebra":
                    minSpacing = 5;
                    maxSpacing = 6;
                    createAnimals(Resources.Load("Prefabs/Zebra"), Resources.Load("Prefabs/Girafe"), UnityEngine.Random.Range(1, 3));
                    break;
                case "lion":
                    minSpacing = 5;
                    maxSpacing = 6;
                    createAnimals(Resources.Load("Prefabs/Lion"), UnityEngine.Random.Range(1, 3));
                    break;
            }
        }
    }
}
