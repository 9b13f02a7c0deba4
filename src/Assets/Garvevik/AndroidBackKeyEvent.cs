/*
 * Calls one stored callback whenever the Escape key is released; Init replaces any earlier
 * callback instead of adding another.
 */
using UnityEngine;

namespace Garvevik
{
	public class AndroidBackKeyEvent : MonoBehaviour {

		//! Callback type.
		public delegate void AndroidBackKeyCallback();
		
		private AndroidBackKeyCallback callback;

		private void Update() {
			if(Input.GetKeyUp(KeyCode.Escape)){
				if(callback != null){
					callback();	
				}
			}
		}

		public void Init(AndroidBackKeyCallback c){
			callback = c;
		}
	}
}
