/*
 * Moves this object horizontally at one unit per second according to the Player's _check value,
 * read from the "Player"-tagged object found at Start.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
    Player pl;

    // Use this for initialization
    void Start()
    {
        pl = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        // A value of 1 moves right and 2 moves left; any other value leaves the position
        // unchanged.
        if (pl._check == 1)
        {
            transform.Translate(Vector2.right * 1 * Time.deltaTime);
        }
        else if (pl._check == 2)
        {
            transform.Translate(Vector2.left * 1 * Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector2.zero);
        }
    }
}
