using UnityEngine;

public class CustemBtn2 : MonoBehaviour
{
		public string functionname;
		public float delay;
	
		// Use this for initialization
		void Start ()
		{
	
		}

        void OnMouseDown()
        {
			// Invoke looks up "Delay" by name, so renaming that method silently breaks this.
			Invoke("Delay",delay);
        }

		void Delay ()
		{
			Debug.Log ("Delay Function Called");
			// Throws when no object named MenuController exists.
			GameObject.Find ("MenuController").SendMessage(""+functionname);//calls function in C# named function name
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
