using UnityEngine;
using System.Collections.Generic;

namespace Settings
{
	public class PlayerSettings : MonoBehaviour 
	{
		public List<InputType> inputs = new List<InputType>();

		public static PlayerSettings Instance;
		public List<int> addedControllerIDs = new List<int>();

		/// <summary>
		/// The first instance keeps the static reference; later ones remove only this component,
		/// not their GameObject.
		/// </summary>
		void Awake()
		{
			if (Instance == null) 
			{
				//if not, set instance to this
				Instance = this;
			}
			//If instance already exists and it's not this:
			else if (Instance != this) 
			{
				//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of this script.
				Debug.Log("Douplicate PlayerSettings found, destroying this instance.");
				Destroy(this);
			}
		}

		void Start () 
		{
			if(inputs.Count > 0)
			{
				string s = "Inputs:";

				foreach(var item in inputs)
				{
					s += " " + item.ToString();
				}

				Debug.Log(s);
			}

			// Keeps the chosen inputs and controller IDs alive across scene loads into the game
			// scene.
			DontDestroyOnLoad(this.gameObject);
		}
		
		void Update () {
		
		}
	}
}
