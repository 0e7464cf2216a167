/*
 * Declares a component class with no fields or methods.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using LitJson;
using GameSupport;
using UnityEngine.UI;

public class LoadDataPlayer : MonoBehaviour
{

	
}
