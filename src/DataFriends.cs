/*
 * Plain data pair of an id and a name, with no behaviour.
 */
using UnityEngine;

public class DataFriends {
	public string id;
    public string name;
}
