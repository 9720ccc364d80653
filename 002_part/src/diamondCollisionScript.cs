/*
 * Prints the name of any collider or collision touching this object, but only while the
 * buttonHandler on the Inner_wheel object has shownumber set; Start must find that object first.
 */
using UnityEngine;

public class diamondCollisionScript : MonoBehaviour {

	buttonHandler _para;
	// Use this for initialization
	void Start () {

		_para = GameObject.Find ("Inner_wheel").GetComponent<buttonHandler> ();

	}
	
	// Update is called once per frame
	void Update () {
	

	}
	void OnTriggerEnter(Collider other)
		{
		if(_para.shownumber)
		{
		print ("my name" + other.gameObject.name);
		}
		}

	void OnTriggerStay(Collider other)
	{
		if (_para.shownumber) {
						print ("my name" + other.gameObject.name);
				}
		}
	
	void OnCollisionEnter(Collision collision)
		{
		if(_para.shownumber)
		{
		print ("my name" + collision.gameObject.name);
		}
		}
	}
