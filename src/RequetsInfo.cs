/*
 * Component that holds one request entry's ids, text fields, rank and avatar sprite behind
 * property wrappers.
 */
using UnityEngine;


public class RequetsInfo : MonoBehaviour {
	public string id;
	public string message;
	public string title;
	public string btnName;
	public string requetID;
	public int rank;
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
    /// RequetID wraps requetID, which is a separate field from id.
    /// </summary>
    public string RequetID
    {
        get
        {
            return requetID;
        }

        set
        {
            requetID = value;
        }
    }



    /// <summary>
    /// Name uses the inherited Object.name, so assigning it renames the GameObject rather than
    /// setting a field of this class.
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

    /// <summary>
    /// Massages reads and writes the message field.
    /// </summary>
    public string Massages
    {
        get
        {
            return message;
        }

        set
        {
            message = value;
        }
    }

    public string Title
    {
        get
        {
            return title;
        }

        set
        {
            title = value;
        }
    }

    /// <summary>
    /// NameButton reads and writes the btnName field.
    /// </summary>
    public string NameButton
    {
        get
        {
            return btnName;
        }

        set
        {
            btnName = value;
        }
    }

    public int Rank
    {
        get
        {
            return rank;
        }

        set
        {
            rank = value;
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
