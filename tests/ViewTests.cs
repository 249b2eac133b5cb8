/*
 * Each test drives a machine and checks the camera: the chase view, the switched views, the field
 * of view, and also the texture scroll and the FPS label.
 */
using UnityEngine;
using Xunit;
using static Game;

public class ViewTests
{
	[Fact]
	public void ChaseViewFollowsTheHeadingAndKeysSwitchOrReload()
	{
		// After parking on P3 the excavator faces 90, so the chase camera also turns to 90 and
		// sits at -4.7 on x, which is behind it.
		Level(3, "Character OnTriggerEnter exc", "Character selectbutton", "exc OnTriggerEnter P3", "set exc speed 150", "wait 3");
		Transform camera = Find("MainCamera").transform;
		Near(90, camera.eulerAngles.y);
		Near(20, camera.eulerAngles.x);
		Vector3 behind = Find("exc").transform.position + new Vector3(-4.7f, 2.71f, 0);
		Assert.Equal(behind.ToString(), camera.position.ToString());
		Assert.Equal(75, Find("MainCamera").GetComponent<Camera>().fieldOfView);
		Commands.Run("key C");
		Assert.Equal(Find("View1").transform.position.ToString(), camera.position.ToString());
		// Key R reloads scene 1.
		Assert.Contains("scene loaded: 1", Run("MainMenu Play", "click Level3", "Character OnTriggerEnter exc", "Character selectbutton", "key R"));
	}

	[Fact]
	public void ViewsCycleBackToTheChaseView()
	{
		// One CameraSwitch, key C and a second CameraSwitch reach View3.
		Level(1, "Character OnTriggerEnter plow", "Character selectbutton", "MainCamera CameraSwitch", "key C", "MainCamera CameraSwitch");
		Transform camera = Find("MainCamera").transform;
		Assert.Equal(Find("View3").transform.position.ToString(), camera.position.ToString());
		// One more switch returns to the chase view, which settles within three seconds.
		Commands.Run("MainCamera CameraSwitch");
		Commands.Run("wait 3");
		Near(0, camera.position.x);
		Near(5.3f, camera.position.z);
	}

	[Theory]
	[InlineData(500, 90)]
	[InlineData(-300, 60)]
	public void FieldOfViewIsHeldBetween60And90(float speed, float fieldOfView)
	{
		// Speeds of 500 and -300 push the field of view past both ends, and it is held at 90 and
		// 60.
		Level(1, "Character OnTriggerEnter plow", "Character selectbutton", "set plow speed " + speed, "wait 0.1");
		Assert.Equal(fieldOfView, Find("MainCamera").GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void TextureScrollsWhileHeld()
	{
		Level(1, "Tracks Down 1", "wait 1");
		Material material = Find("Tracks").GetComponent<Renderer>().material;
		// While held, the offset grows at 0.5 per second of Time.time; after Up it stays where it
		// stopped.
		Assert.Equal(Time.time * 0.5f, material.mainTextureOffset.x, 3);
		Commands.Run("Tracks Up");
		float stopped = material.mainTextureOffset.x;
		Commands.Run("wait 1");
		Assert.Equal(stopped, material.mainTextureOffset.x);
	}

	[Fact]
	public void FpsLabelShowsMillisecondsAndFrames()
	{
		// 16.7 ms is 1000 / 60 for a 60 fps frame.
		Assert.Contains("label: 16.7 ms (60 fps)", Play("MainMenu Play", "click Level1", "wait 2"));
	}
}
