/*
 * Holds references to the Votes and Results objects; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class VotingPanelUI : MonoBehaviour
{
    public GameObject Votes;
    public GameObject Results;

    void Start ()
    {
	    
    }
	
    void Update ()
    {
	    
    }
}
