/*
 * Loads the scene at build index lvl as soon as the object starts.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    public int lvl;
	void Start ()
    {
        Application.LoadLevel(lvl);
	}
	void Update ()
    {
	
	}
}
