/*
 * Turns on-screen touches into the car's gas, handbrake and gear values. Each frame, Update either
 * zeroes CarMain's forward and handbrake inputs while the stored "STOP" preference is 1, or runs
 * Touch2. Touch2 keeps gas and brake as latches that persist across frames, and flips the gear on
 * a release over the gear button. Touch (one tracked finger) and Mouse (pointer position) are
 * alternative mappings that Update does not call.
 */
using System; 
using UnityEngine;

	[System.Serializable]
	public class InputControl2 : MonoBehaviour
	{
		private int vites = 0; 
		private int gas = 0;
		private int brake = 0; 
		
		public GUITexture gasButton ;
		public GUITexture brakeButton ;
		public GUITexture vitesButton ;
		private int parmakId = -1;
		
		public void  Start (){
			// Gear starts at 1, so each toggle in Touch2 flips it between 1 and -1.
			CarMain.vites = 1;
			Input.multiTouchEnabled = true;
		}
		
		public void  Update (){
			// While STOP is 1 the gas and brake latches are not cleared, so a held latch takes
			// effect again as soon as Touch2 resumes.
			if(PlayerPrefs.GetInt("STOP") == 1){
				CarMain.forwardValueInput = 0 ;
				CarMain.handbrakeValueInput = 0;
			}
			else
				Touch2();
		}
		
		
		public void  Touch2 (){
			int i = 0;
			 
			// With no touches the loop below does not run, so zero the inputs and release the latches here.
			if (Input.touchCount == 0){ 
				gas = 0;
				brake = 0;
				CarMain.forwardValueInput = 0;
				CarMain.handbrakeValueInput = 0;
			}
			
			for (i = 0; i < Input.touches.Length; i++) {
				Touch touch = Input.touches[i];
				
				// Gas latches at 1 while any touch is over the button. A touch that ends or is cancelled
				// over the button clears it, and so does lifting every touch.
				if( touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved|| touch.phase == TouchPhase.Stationary){
					if(gasButton.HitTest(touch.position))
						gas = 1;
				}
				if((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && gasButton.HitTest(touch.position))	gas = 0;
				
				if( touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved|| touch.phase == TouchPhase.Stationary){
					if(brakeButton.HitTest(touch.position))
						brake = 1;
				}
				if((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && brakeButton.HitTest(touch.position))	brake = 0;
				
				// Only a release over the button toggles the gear, so holding it does nothing. For
				// example, vites 1 becomes -1 and the VitesR texture is shown. Any other value is
				// negated and shows vitesF.
				if(touch.phase == TouchPhase.Ended && vitesButton.HitTest(touch.position)){
					if(CarMain.vites == 1){
						CarMain.vites = -CarMain.vites;
						vitesButton.texture = Resources.Load("Textures/VitesR", typeof(Texture2D)) as Texture2D;
					}	
					else{
						CarMain.vites = -CarMain.vites;
						vitesButton.texture = Resources.Load("Textures/vitesF", typeof(Texture2D)) as Texture2D;		
					}
				}
				
				// These are written once per touch, so the latch state after the last touch is
				// what CarMain keeps.
				CarMain.forwardValueInput = gas;
				CarMain.handbrakeValueInput = brake;
				
				
			}
		}
		
		
		public void  Touch (){
			int i=0;
			Vector2 touchedPos = Vector2.zero;
			if (Input.touchCount == 0){ 
				CarMain.forwardValueInput = 0;
				CarMain.handbrakeValueInput = 0;
				parmakId = -1;
			}
			
			for (i = 0; i < Input.touches.Length; i++) {
				Touch touch = Input.touches[i];
				// The first touch over gas or brake claims the tracked finger. It is released only
				// when no touches remain.
				if(parmakId == -1)
					if( gasButton.HitTest(touch.position) || brakeButton.HitTest(touch.position))
						parmakId = touch.fingerId;
				
				if(touch.fingerId == parmakId ){
					
					touchedPos = touch.position;
					if (gasButton.HitTest(touchedPos))gas = 1; 
					else 	gas = 0;
					
					if (brakeButton.HitTest(touchedPos ))brake = 1; 
					else 	brake = 0;
					
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						gas = 0;
						brake = 0;
					}
				}
				CarMain.forwardValueInput = gas;
				CarMain.handbrakeValueInput = brake;
			}
		}
		
		public void  Mouse (){
			// Only the pointer position is tested, with no check of button state.
			Vector2 touchedPos = Input.mousePosition;
			if( gasButton.HitTest(touchedPos  ))
				CarMain.forwardValueInput = 1; 
			else 	CarMain.forwardValueInput = 0; 
			
			if( brakeButton.HitTest(touchedPos  ))
				CarMain.handbrakeValueInput = 1; 
			else 	CarMain.handbrakeValueInput = 0;
		}
		
		public void Main()
		{
		}
	}
