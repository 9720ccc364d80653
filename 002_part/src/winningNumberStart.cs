/*
 * Winning-number scene. Start shows either the European or the American wheel model, based on the
 * static table choice, and four public methods light number objects. Each method maps a slot val
 * of 1 to 8 and the sign of dir to a start index, then activates five consecutive array entries,
 * wrapping past the last index back to 0. The line and diamond variants differ only in their start
 * tables. Nothing here deactivates the objects.
 */
using UnityEngine;

public class winningNumberStart : MonoBehaviour {
	
	public Material defocusedEuropean,innerwheel;
	public GameObject euroPeanFBX,americanFBX;
	
	/// <summary>
	/// Objects are lit in runs of adjacent indices, so their order in these arrays decides which
	/// ones light together.
	/// </summary>
	public GameObject[] americanNo = new GameObject[38];
	public GameObject[] europeanNo = new GameObject[37];

	// Use this for initialization
	void Start () {
//		hide european or american parent based on the table selected
		if(homeButtonHandler.tableSelected){
			// Exactly one of the two models stays active, chosen by the flag set on the home
			// screen.
			euroPeanFBX.SetActive(true);
			americanFBX.SetActive(false);
		}else{
			euroPeanFBX.SetActive(false);
			americanFBX.SetActive(true);
		}

	}


#region amerian et al
	public void americanNumbers(int val,float dir){
		print ("American NUmbers" + val + "wow" + dir );
		
		// Stays 0 when val is outside 1 to 8, so indices 0 to 4 light up.
		int no = 0;
		// A dir above 0 uses the first table; zero or a negative value uses the second.
		if(dir > 0){
		if (val == 1) {
				no = 2;
		} else if (val == 2) {
				no = 8;
		} else if (val == 3) {
				no = 12;
		} else if (val == 4) {
				no = 16;
		} else if (val == 5) {
				no = 21;
		} else if (val == 6) {
				no = 26;
		} else if (val == 7) {
				no = 31;
		} else if (val == 8) {
				no = 36;
		}
		}else {
			if (val == 1) {
				no = 32;
			} else if (val == 2) {
				no = 37;
			} else if (val == 3) {
				no = 3;
			} else if (val == 4) {
				no = 8;
			} else if (val == 5) {
				no = 13;
			} else if (val == 6) {
				no = 18;
			} else if (val == 7) {
				no = 23;
			} else if (val == 8) {
				no = 27;
			}
		}

//		normal lines 
		for (int i = no; i<=no+4; i++) {
			// Wrap-around: indices 38 to 42 map to i - 38. For example, dir > 0 and val 8 give no
			// = 36, which lights 36, 37, 0, 1 and 2.
			if (i == 38) {
				americanNo [0].SetActive(true);
			} else if (i == 39) {
				americanNo [1].SetActive(true);
			} else if (i == 40) {
				americanNo [2].SetActive(true);
			} else if (i == 41) {
				americanNo [3].SetActive(true);
			} else if (i == 42) {
				americanNo [4].SetActive(true);
			} else {
				americanNo [i].SetActive(true);
			}
		}
	}
	
	public void americanNumbersDiamonds(int val,float dir){
		
		print ("American NUmbers" + val + "wow" + dir );
		
		int no = 0;
		if(dir > 0){
		if (val == 1) {
				no = 5;
		} else if (val == 2) {
				no = 10;
		} else if (val == 3) {
				no = 15;
		} else if (val == 4) {
				no = 19;
		} else if (val == 5) {
				no = 24;
		} else if (val == 6) {
				no = 29;
		} else if (val == 7) {
				no = 33;
		} else if (val == 8) {
				// This start needs no wrap: it lights indices 0 to 4.
				no = 0;
		}
		}else {
			if (val == 1) {
				// The largest American start here is 37, whose run 37 to 41 wraps to 0 through 3.
				no = 34;
			} else if (val == 2) {
				no = 1;
			} else if (val == 3) {
				no = 5;
			} else if (val == 4) {
				no = 10;
			} else if (val == 5) {
				no = 15;
			} else if (val == 6) {
				no = 19;
			} else if (val == 7) {
				no = 24;
			} else if (val == 8) {
				no = 29;
			}
		}

		//		normal lines 
		for (int i = no; i<=no+4; i++) {
			if (i == 38) {
				americanNo [0].SetActive(true);
			} else if (i == 39) {
				americanNo [1].SetActive(true);
			} else if (i == 40) {
				americanNo [2].SetActive(true);
			} else if (i == 41) {
				americanNo [3].SetActive(true);
			} else if (i == 42) {
				americanNo [4].SetActive(true);
			} else {
				americanNo [i].SetActive(true);
			}
		}
	}
	
#endregion
#region European et al
	public void europeanNumberLine(int val,float dir){
		
		print ("European NUmbers" + val + "wow" + dir );
		
		int no = 0;
		if(dir > 0){
			if (val == 1) {
				no = 2;
			} else if (val == 2) {
				no = 7;
			} else if (val == 3) {
				no = 11;
			} else if (val == 4) {
				no = 16;
			} else if (val == 5) {
				no = 20;
			} else if (val == 6) {
				no = 25;
			} else if (val == 7) {
				no = 29;
			} else if (val == 8) {
				no = 34;
			}
		}else {
			if (val == 1) {
				no = 30;
			} else if (val == 2) {
				no = 35;
			} else if (val == 3) {
				no = 3;
			} else if (val == 4) {
				no = 8;
			} else if (val == 5) {
				no = 12;
			} else if (val == 6) {
				no = 16;
			} else if (val == 7) {
				no = 22;
			} else if (val == 8) {
				no = 26;
			}
		}
		
		//		normal lines 
		for (int i = no; i<=no+4; i++) {
			
			// The European array is one shorter, so the wrap starts at 37 and maps i to i - 37.
			// For example, dir > 0 and val 8 give no = 34, which lights 34, 35, 36, 0 and 1.
			if (i == 37) {
				europeanNo [0].SetActive(true);
			} else if (i == 38) {
				europeanNo [1].SetActive(true);
			} else if (i == 39) {
				europeanNo [2].SetActive(true);
			} else if (i == 40) {
				europeanNo [3].SetActive(true);
			} else if (i == 41) {
				europeanNo [4].SetActive(true);
			} else {
				europeanNo [i].SetActive(true);
			}
		}
	}
	
	public void europeanNumberDiamonds(int val,float dir){
		
		print ("euro NUmbers" + val + "wow" + dir );
		
		int no = 0;
		// Same slot-to-start scheme as the line method, with different start indices.
		if(dir > 0){
		if (val == 1) {
				no = 5;
		} else if (val == 2) {
				no = 9;
		} else if (val == 3) {
				no = 13;
		} else if (val == 4) {
				no = 18;
		} else if (val == 5) {
				no = 22;
		} else if (val == 6) {
				no = 27;
		} else if (val == 7) {
				no = 32;
		} else if (val == 8) {
				no = 36;
		}
		}else {
			if (val == 1) {
				no = 33;
			} else if (val == 2) {
				// This start lights 0 to 4 without wrapping.
				no = 0;
			} else if (val == 3) {
				no = 5;
			} else if (val == 4) {
				no = 11;
			} else if (val == 5) {
				no = 14;
			} else if (val == 6) {
				no = 18;
			} else if (val == 7) {
				no = 24;
			} else if (val == 8) {
				no = 27;
			}
		}
		
		//		normal lines 
		for (int i = no; i<=no+4; i++) {
			
			if (i == 37) {
				europeanNo [0].SetActive(true);
			} else if (i == 38) {
				europeanNo [1].SetActive(true);
			} else if (i == 39) {
				europeanNo [2].SetActive(true);
			} else if (i == 40) {
				europeanNo [3].SetActive(true);
			} else if (i == 41) {
				europeanNo [4].SetActive(true);
			} else {
				europeanNo [i].SetActive(true);
			}
		}
	}
	
#endregion
}
