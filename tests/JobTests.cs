using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the stand-in's static state.
public class JobTests
{
	// 750 x 800: the wheel is 200 px square, its centre at (110, 110) from the bottom-left.
	InputControl2 input = new InputControl2();
	WheelSteer2 wheel = new WheelSteer2();

	/// <summary>
	/// xUnit makes a new instance for each test, but Input, PlayerPrefs, GUI and CarMain are
	/// static, so each is reset here. CarMain.vites is left alone, and the gear test expects 1
	/// straight after Start.
	/// </summary>
	public JobTests()
	{
		Screen.width = 750;
		Screen.height = 800;
		Time.deltaTime = 0.1f;
		Input.touches = new Touch[0];
		Input.mouseDown = new bool[3];
		Input.mouseUp = new bool[3];
		PlayerPrefs.SetInt("STOP", 0);
		GUI.matrix = new Matrix4x4();
		CarMain.forwardValueInput = CarMain.handbrakeValueInput = CarMain.STEERVALUE = 0;
		// The pedals sit bottom right and the gear top right, all clear of the wheel square from
		// (10, 10) to (210, 210).
		input.gasButton = new GUITexture { pixelInset = new Rect(600, 0, 100, 100) };
		input.brakeButton = new GUITexture { pixelInset = new Rect(450, 0, 100, 100) };
		input.vitesButton = new GUITexture { pixelInset = new Rect(600, 600, 100, 100) };
		input.Start();
		wheel.Start();
	}

	static Touch T(int fingerId, TouchPhase phase, float x, float y)
	{
		return new Touch { fingerId = fingerId, phase = phase, position = new Vector2(x, y) };
	}

	void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		input.Update();
		wheel.Update();
	}

	[Fact]
	public void PedalsByTouchLatchUntilATouchEndsOverThem()
	{
		Frame(T(0, TouchPhase.Began, 650, 50), T(1, TouchPhase.Began, 500, 50));
		Assert.Equal(1, CarMain.forwardValueInput);
		Assert.Equal(1, CarMain.handbrakeValueInput);
		// Finger 0 leaves the gas without ending, so gas holds; finger 1 ends over the brake and
		// releases it.
		Frame(T(0, TouchPhase.Moved, 300, 300), T(1, TouchPhase.Ended, 500, 50));
		Assert.Equal(1, CarMain.forwardValueInput);
		Assert.Equal(0, CarMain.handbrakeValueInput);
		Frame(T(0, TouchPhase.Ended, 650, 50));
		Assert.Equal(0, CarMain.forwardValueInput);
		Frame(T(2, TouchPhase.Began, 650, 50));
		// A frame with no touches leaves gas at 0, though finger 2 never ended.
		Frame();
		Assert.Equal(0, CarMain.forwardValueInput);
		Frame(T(3, TouchPhase.Began, 650, 50), T(4, TouchPhase.Began, 500, 50));
		// A Canceled touch over the brake releases it, as Ended does.
		Frame(T(3, TouchPhase.Ended, 300, 300), T(4, TouchPhase.Canceled, 500, 50), T(5, TouchPhase.Began, 110, 200));
		Assert.Equal(0, CarMain.handbrakeValueInput);
		Frame();
		Frame(T(5, TouchPhase.Began, 110, 200));
		Assert.Equal(0, CarMain.forwardValueInput);
	}

	[Fact]
	public void GearFlipsOnEachTouchThatEndsOverIt()
	{
		Assert.Equal(1, CarMain.vites);
		Frame(T(0, TouchPhase.Began, 650, 650));
		Assert.Equal(1, CarMain.vites);
		Frame(T(0, TouchPhase.Ended, 650, 650));
		Assert.Equal(-1, CarMain.vites);
		Assert.Equal("VitesR", input.vitesButton.texture.name);
		// Finger 1 never began, yet ending over the gear still flips it.
		Frame(T(1, TouchPhase.Ended, 650, 650));
		Assert.Equal(1, CarMain.vites);
		Assert.Equal("vitesF", input.vitesButton.texture.name);
	}

	[Fact]
	public void StopPrefZeroesPedalsAndFreezesTheWheel()
	{
		Frame(T(0, TouchPhase.Began, 110, 200), T(1, TouchPhase.Began, 650, 50));
		Frame(T(0, TouchPhase.Moved, 200, 110), T(1, TouchPhase.Stationary, 650, 50));
		PlayerPrefs.SetInt("STOP", 1);
		// With STOP set, the wheel keeps 0.18 after its finger ends and through the empty frame,
		// and gas reads 0 though finger 1 still holds it.
		Frame(T(0, TouchPhase.Ended, 110, 20), T(1, TouchPhase.Stationary, 650, 50));
		Frame();
		Assert.Equal(0, CarMain.forwardValueInput);
		Assert.Equal(0.18f, CarMain.STEERVALUE, 4);
	}

	[Fact]
	public void WheelTurnsWithTheFingerThatTookItAndComesBackToZero()
	{
		// Finger 5 begins outside the wheel, so moving it over the wheel does not steer.
		Frame(T(5, TouchPhase.Began, 400, 400));
		Frame(T(5, TouchPhase.Moved, 200, 110));
		Assert.Equal(0, CarMain.STEERVALUE);
		Frame(T(0, TouchPhase.Began, 110, 200), T(1, TouchPhase.Began, 400, 400));
		// (110, 200) is 90 px above the centre and (200, 110) is 90 px right of it, a 90 degree
		// turn: 90 / 500 = 0.18. Finger 1 moving over the wheel changes nothing.
		Frame(T(0, TouchPhase.Moved, 200, 110), T(1, TouchPhase.Moved, 20, 110));
		Assert.Equal(0.18f, CarMain.STEERVALUE, 4);
		Frame(T(0, TouchPhase.Moved, 115, 110));
		Frame(T(0, TouchPhase.Ended, 200, 110));
		Assert.Equal(0.18f, CarMain.STEERVALUE, 4);
		Frame();
		// Once released, the wheel comes back 20 degrees per frame at deltaTime 0.1: 70 / 500 =
		// 0.14, and four more frames reach 0.
		Assert.Equal(0.14f, CarMain.STEERVALUE, 4);
		for (int i = 0; i < 4; i++)
			Frame();
		Assert.Equal(0, CarMain.STEERVALUE);
	}

	[Fact]
	public void WheelStopsAt500Degrees()
	{
		Frame(T(0, TouchPhase.Began, 110, 200));
		// Each pass walks the finger round the centre through right, below, left and above, 360
		// degrees. Two passes make 720, but the wheel stops at 500, so STEERVALUE reads 1.
		for (int i = 0; i < 2; i++)
		{
			Frame(T(0, TouchPhase.Moved, 200, 110));
			Frame(T(0, TouchPhase.Moved, 111, 20));
			Frame(T(0, TouchPhase.Moved, 20, 110));
			Frame(T(0, TouchPhase.Moved, 109, 200));
		}
		Assert.Equal(1, CarMain.STEERVALUE);
	}

	[Fact]
	public void WheelIsDrawnTurnedRoundItsCentre()
	{
		wheel.direksiyonTexture = new Texture2D();
		Frame(T(0, TouchPhase.Began, 110, 200));
		Frame(T(0, TouchPhase.Moved, 200, 110));
		wheel.OnGUI();
		Assert.Same(wheel.direksiyonTexture, GUI.drawnTexture);
		// GUI rects count y from the top: 800 - 110 - 100 = 590, and the pivot y is 800 - 110 =
		// 690.
		Assert.Equal(new Rect(10, 590, 200, 200), GUI.drawnRect);
		Assert.Equal(90, GUI.drawnMatrix.angle, 4);
		Assert.Equal(new Vector2(110, 690), GUI.drawnMatrix.pivot);
		// GUI.matrix is back at angle 0 after drawing, so the turn does not carry into later
		// draws.
		Assert.Equal(0, GUI.matrix.angle);
	}

	[Fact]
	public void OneFingerPedalsFollowTheFirstFingerOnAButton()
	{
		Input.touches = new[] { T(0, TouchPhase.Began, 650, 50), T(1, TouchPhase.Began, 500, 50) };
		// Touch alone follows one finger. Finger 1 on the brake counts neither now nor, while
		// stationary, after finger 0 ends; only a new Began over the brake sets it.
		input.Touch();
		Assert.Equal(1, CarMain.forwardValueInput);
		Assert.Equal(0, CarMain.handbrakeValueInput);
		Input.touches = new[] { T(0, TouchPhase.Ended, 650, 50), T(1, TouchPhase.Stationary, 500, 50) };
		input.Touch();
		Input.touches = new[] { T(1, TouchPhase.Stationary, 500, 50) };
		input.Touch();
		Assert.Equal(0, CarMain.forwardValueInput);
		Assert.Equal(0, CarMain.handbrakeValueInput);
		Input.touches = new Touch[0];
		input.Touch();
		Input.touches = new[] { T(1, TouchPhase.Began, 500, 50) };
		input.Touch();
		Assert.Equal(1, CarMain.handbrakeValueInput);
	}

	[Fact]
	public void PedalsFollowThePointer()
	{
		Input.mousePosition = new Vector2(650, 50);
		// Mouse goes by pointer position alone, with no button set: over the gas gives gas 1, and
		// over the brake swaps to brake.
		input.Mouse();
		Assert.Equal(1, CarMain.forwardValueInput);
		Input.mousePosition = new Vector2(500, 50);
		input.Mouse();
		Assert.Equal(0, CarMain.forwardValueInput);
		Assert.Equal(1, CarMain.handbrakeValueInput);
	}

	[Fact]
	public void WheelByMouseTurnsWhileHeldAndComesBack()
	{
		Input.mousePosition = new Vector2(110, 200);
		Input.mouseDown[0] = true;
		wheel.DireksiyonMouse();
		Input.mouseDown[0] = false;
		Input.mousePosition = new Vector2(200, 110);
		Input.mouseUp[0] = true;
		// The wheel turns 90 degrees on the call where the button comes up. With mouseUp still
		// set, the next call brings it back 20 degrees, to 70.
		wheel.DireksiyonMouse();
		wheel.OnGUI();
		Assert.Equal(90, GUI.drawnMatrix.angle, 4);
		wheel.DireksiyonMouse();
		wheel.OnGUI();
		Assert.Equal(70, GUI.drawnMatrix.angle, 4);
	}
}
