// The start: does the engine's part for the two scripts. It lays out an 800 x 480 screen as a scene
// would, calls Start, then runs one frame per line of standard input and prints what the car reads.
// A line is the frame's touches, "fingerId,phase,x,y" (y from the bottom) separated by spaces;
// "STOP 1" and "STOP 0" set the STOP pref and run no frame.
using System;
using System.Globalization;
using UnityEngine;

public class Program
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = 800;
		Screen.height = 480;
		Time.deltaTime = 0.1f;
		InputControl2 input = new InputControl2();
		input.gasButton = new GUITexture { pixelInset = new Rect(680, 20, 100, 160) };
		input.brakeButton = new GUITexture { pixelInset = new Rect(560, 20, 100, 120) };
		input.vitesButton = new GUITexture { pixelInset = new Rect(680, 360, 100, 100) };
		input.vitesButton.texture = Resources.Load("Textures/vitesF", typeof(Texture2D)) as Texture2D;
		WheelSteer2 wheel = new WheelSteer2();
		wheel.direksiyonTexture = new Texture2D { name = "direksiyon" };
		input.Start();
		wheel.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 2 && parts[0] == "STOP")
			{
				PlayerPrefs.SetInt("STOP", int.Parse(parts[1]));
				continue;
			}
			Touch[] touches = new Touch[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				string[] f = parts[i].Split(',');
				touches[i].fingerId = int.Parse(f[0]);
				touches[i].phase = Enum.Parse<TouchPhase>(f[1]);
				touches[i].position = new Vector2(float.Parse(f[2]), float.Parse(f[3]));
			}
			Input.touches = touches;
			input.Update();
			wheel.Update();
			wheel.OnGUI();
			Console.WriteLine("gas " + CarMain.forwardValueInput + " brake " + CarMain.handbrakeValueInput
				+ " vites " + CarMain.vites + " " + input.vitesButton.texture.name
				+ " steer " + CarMain.STEERVALUE.ToString("0.000") + " wheel " + GUI.drawnMatrix.angle.ToString("0.0"));
		}
	}
}
