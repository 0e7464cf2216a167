/*
 * Component that holds one leaderboard entry's id, display name, score and avatar sprite behind
 * property wrappers.
 */
using UnityEngine;


public class LeaderboadInfo : MonoBehaviour {
	public string id;
	public int score;
	public Sprite sprAvata;
    public string ID
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    /// <summary>
    /// Name has no backing field of its own: it reads and writes the inherited Object.name, so
    /// setting it renames the GameObject.
    /// </summary>
    public string Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }

    public int Score
    {
        get
        {
            return score;
        }

        set
        {
            score = value;
        }
    }

    public Sprite SprAvata
    {
        get
        {
            return sprAvata;
        }

        set
        {
            sprAvata = value;
        }
    }
}
