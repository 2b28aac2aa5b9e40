/*
 * Draws a steering wheel in the lower-left corner and turns touch drags on it into a steering
 * value. Start sizes and places the wheel, Update runs Direksiyon and writes the angle to
 * CarMain.STEERVALUE, and OnGUI draws the texture rotated by that same angle. While a finger holds
 * the wheel, the angle follows the change of the finger's angle around the centre; once released,
 * it springs back toward zero. DireksiyonMouse does the same with the left mouse button.
 */
using UnityEngine;
[System.Serializable]
public class WheelSteer2 : MonoBehaviour
{
	/// <summary>
	/// Limit in degrees for direksiyonEgim, more than one full turn; the steering value is the
	/// angle divided by this.
	/// </summary>
	private float maksimumDonusAcisi=500f;
	public Texture2D direksiyonTexture;
	private float direksiyonEbat;
	private Vector2 deltaPivot=Vector2.zero;
	private float direksiyonDuzelmeHizi=200f;
	private float direksiyonEgim;
	private bool direksiyonTutuluyor;
	private Rect direksiyonKonum;
	private Vector2 direksiyonMerkez;
	private float direksiyonEskiEgim;
	/// <summary>
	/// fingerId of the touch holding the wheel, -1 until one grabs it.
	/// </summary>
	private int parmakId=-1;
	public virtual  void  Start ()
	{
		
		
		// For example, a 1125 px wide screen gives a 300 px wheel.
		direksiyonEbat=Screen.width/3.75f;
		Input.multiTouchEnabled=true;
		direksiyonTutuluyor=false;	
		direksiyonKonum=new Rect(10,Screen.height-direksiyonEbat-10,direksiyonEbat,direksiyonEbat);
		// The Rect uses GUI coordinates with y down, the centre uses screen coordinates with y up,
		// so y is flipped to compare it with touch positions.
		direksiyonMerkez=new Vector2(direksiyonKonum.x+direksiyonKonum.width*0.5f,Screen.height-direksiyonKonum.y-direksiyonKonum.height*0.5f);			
		direksiyonEgim=0;
		
	}
	
	public virtual  void  OnGUI ()
	{   
		
		Matrix4x4 normalMatrix=GUI.matrix;
		// Clockwise drags make direksiyonEgim negative, so it is negated to rotate the drawing
		// clockwise; the saved matrix is restored so later GUI calls are not rotated.
		GUIUtility.RotateAroundPivot(-direksiyonEgim,direksiyonKonum.center+deltaPivot);			
		GUI.DrawTexture(direksiyonKonum,direksiyonTexture);
		GUI.matrix = normalMatrix;
		
		
		
	}
	
	public virtual  void  Update ()
	{   if(PlayerPrefs.GetInt("STOP")==1)
		return;
		Direksiyon();
		// Negated so a clockwise turn is positive; for example, -250 gives 0.5.
		CarMain.STEERVALUE=-(direksiyonEgim/maksimumDonusAcisi);

	}
	
	public virtual  void  DireksiyonMouse ()
	{
		
		Vector2 mousePos=Input.mousePosition;
		if(direksiyonTutuluyor)
		{
			
			// Vector2.Angle is unsigned from 0 to 180, so the side of the centre picks the sign of
			// each frame's change.
			float aci=Vector2.Angle(Vector2.up,mousePos-direksiyonMerkez);
			
			if(Vector2.Distance(mousePos,direksiyonMerkez)>20)
			{
				if(mousePos.x>direksiyonMerkez.x)
					direksiyonEgim-=aci-direksiyonEskiEgim;
				else
					direksiyonEgim+=aci-direksiyonEskiEgim;
			}
			
			if(direksiyonEgim>maksimumDonusAcisi)
				direksiyonEgim=maksimumDonusAcisi;
			else if(direksiyonEgim<-maksimumDonusAcisi)
				direksiyonEgim=-maksimumDonusAcisi;
			
			
			direksiyonEskiEgim=aci;
			
			if(Input.GetMouseButtonUp(0))
				direksiyonTutuluyor=false;
			
		}else
		{	
			if(Input.GetMouseButtonDown(0))
				if(direksiyonKonum.Contains(new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y)))
			{
				direksiyonTutuluyor=true;		
				direksiyonEskiEgim=Vector2.Angle(Vector2.up,new Vector2(Input.mousePosition.x-direksiyonMerkez.x,Input.mousePosition.y-direksiyonMerkez.y));
			}
			
			if(!Mathf.Approximately(0,direksiyonEgim))
			{
				float duzelmeAcisi=direksiyonDuzelmeHizi*Time.deltaTime;
				if(Mathf.Abs(duzelmeAcisi)>Mathf.Abs(direksiyonEgim))
					direksiyonEgim=0;
				else if(direksiyonEgim>0)
					direksiyonEgim-=duzelmeAcisi;
				else
					direksiyonEgim+=duzelmeAcisi;
			}
			
		}
	}
	
	public virtual  void  Direksiyon ()
	{   Touch touch;
		int i;
		Vector2 parmakKonum=Vector2.zero;
		if(direksiyonTutuluyor)
		{
			for(i=0;i<Input.touches.Length;i++)
			{
				touch=Input.touches[i];
				if(touch.fingerId==parmakId)
				{
					parmakKonum=touch.position;					
					if(touch.phase==TouchPhase.Ended || touch.phase==TouchPhase.Canceled)
						direksiyonTutuluyor=false;
					
					
				}

			}
			
			float aci=Vector2.Angle(Vector2.up,parmakKonum-direksiyonMerkez);
			
			// Near the centre the angle jumps, so drags within 20 px change nothing.
			if(Vector2.Distance(parmakKonum,direksiyonMerkez)>20)
			{
				if(parmakKonum.x>direksiyonMerkez.x)
					direksiyonEgim-=aci-direksiyonEskiEgim;
				else
					direksiyonEgim+=aci-direksiyonEskiEgim;
			}
			
			if(direksiyonEgim>maksimumDonusAcisi)
				direksiyonEgim=maksimumDonusAcisi;
			else if(direksiyonEgim<-maksimumDonusAcisi)
				direksiyonEgim=-maksimumDonusAcisi;
			
			
			direksiyonEskiEgim=aci;
			
			
		}
		else
		{	
			for(i=0;i<Input.touches.Length;i++)
			{
				touch=Input.touches[i];
				if(touch.phase==TouchPhase.Began)
					if(direksiyonKonum.Contains(new Vector2(touch.position.x,Screen.height-touch.position.y)))
				{
					direksiyonTutuluyor=true;		
					direksiyonEskiEgim=Vector2.Angle(Vector2.up,touch.position-direksiyonMerkez);
					parmakId=touch.fingerId;
				}
			}
			
			// Springs back at 200 degrees per second, snapping to zero instead of overshooting;
			// for example, an angle of 3 with a step of 3.3 at 60 fps becomes 0.
			if(!Mathf.Approximately(0,direksiyonEgim))
			{
				float duzelmeAcisi=direksiyonDuzelmeHizi*Time.deltaTime;
				if(Mathf.Abs(duzelmeAcisi)>Mathf.Abs(direksiyonEgim))
					direksiyonEgim=0;
				else if(direksiyonEgim>0)
					direksiyonEgim-=duzelmeAcisi;
				else
					direksiyonEgim+=duzelmeAcisi;
			}
			
		}
	}
	
	
	public virtual  void  Main ()
	{
	}
}
