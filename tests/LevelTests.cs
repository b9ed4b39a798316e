/*
 * Checks in-level behaviours one component at a time. Each test builds only the objects a
 * component finds by name or tag and advances the host frame by frame. Trigger, mouse and render
 * messages are sent with touch, click and SendMessage. Shared statics such as Menu.Trainnumber and
 * Move.finishcount choose the train or stop the components act on, so tests set them to pick each
 * case.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level scenes. The host sends the trigger, mouse and render messages.
public class LevelTests : Scene
{
	/// <summary>
	/// GameObject.Find skips inactive objects, so this reads whether an object of that name is
	/// active.
	/// </summary>
	static bool shown(string name) { return GameObject.Find(name); }

	[Fact]
	public void IntroSnapsTwiceThenTheFollowCameraTakesOver()
	{
		// The player sits 50 along x from the camera at the origin, so the first snap turns the
		// camera to a yaw of 90 degrees.
		GameObject player = make("Player", 50, 0, 0, tag: "Playerbody");
		make("FirstCamPoint", 5, 5, 5);
		GameObject cam = make("Camera");
		cam.AddComponent<camfollow>().enabled = false;
		cam.AddComponent<Intro>();
		Host.Frame(0.02f);
		Assert.Equal(90f, cam.transform.eulerAngles.y, 3);
		// By 1.1 s the camera has jumped to FirstCamPoint; by 2.3 s Intro has switched itself off
		// and enabled camfollow.
		Host.Run(1.1f);
		Assert.Equal(new Vector3(5, 5, 5).ToString(), cam.transform.position.ToString());
		Host.Run(1.2f);
		Assert.False(cam.GetComponent<Intro>().enabled);
		Assert.True(cam.GetComponent<camfollow>().enabled);
		// With the player at z 100, camfollow puts the camera at 0, 5, 90, which is 10 behind and
		// 5 above, with a yaw of 0.
		player.transform.position = new Vector3(0, 0, 100);
		Host.Frame(0.02f);
		Assert.Equal(new Vector3(0, 5, 90).ToString(), cam.transform.position.ToString());
		Assert.Equal(0f, cam.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void StartingSetupFollowsTheTrain()
	{
		// Only trains 1, 4 and 6 keep their spawn point, pickup stop and pickup triggers.
		// Braketrigger stays for those trains, and Braketrigger1 stays for the other three.
		string[] spawns = { "Train1Pos", "Train4Pos", "Train6Pos" };
		for (int train = 1; train <= 6; train++)
		{
			// Each train starts from an empty scene.
			restart();
			Menu.Trainnumber = train;
			DisalbleStarting setup = make("Setup").AddComponent<DisalbleStarting>();
			setup.Train1Pos = make("Train1Pos");
			setup.Train4Pos = make("Train4Pos");
			setup.Train6Pos = make("Train6Pos");
			setup.CharPickupTrigr = make("CharPickupTrigr");
			setup.IsCharPickedUp = make("IsCharPickedUp");
			foreach (string n in new[] { "PickupStop", "Braketrigger", "Braketrigger1" }) make(n);
			Host.Frame(0.02f);
			bool passengers = train == 1 || train == 4 || train == 6;
			Assert.Equal(passengers ? new[] { "Train" + train + "Pos" } : new string[0], spawns.Where(shown));
			Assert.Equal(passengers, shown("PickupStop") && shown("CharPickupTrigr") && shown("IsCharPickedUp"));
			Assert.Equal(passengers, shown("Braketrigger"));
			Assert.Equal(!passengers, shown("Braketrigger1"));
		}
	}

	[Fact]
	public void FinishPointOfTheChosenTrainOnly()
	{
		// With train 5 chosen, only the child named Train5 stays active under the finish object.
		Menu.Trainnumber = 5;
		GameObject finish = make("Finish");
		for (int i = 1; i <= 6; i++) make("Train" + i, parent: finish.transform);
		finish.AddComponent<Trainfinishpoint>();
		Host.Frame(0.02f);
		Assert.Equal(new[] { "Train5" }, Enumerable.Range(1, 6).Select(i => "Train" + i).Where(shown));
	}

	/// <summary>
	/// Makes stops at x 10, 20 and 30 and the Goodstransfer for the given train, then runs one
	/// frame so it can find them.
	/// </summary>
	static Goodstransfer goodsStops(int train)
	{
		Menu.Trainnumber = train;
		for (int i = 1; i <= 3; i++) make("Goodstransfer" + i, i * 10, 0, 0);
		Goodstransfer transfer = make("Goodstransfer").AddComponent<Goodstransfer>();
		Host.Frame(0.02f);
		return transfer;
	}

	[Fact]
	public void BogieIsPlacedAtTheFinishedStop()
	{
		Goodstransfer transfer = goodsStops(3);
		// finishcount 2 selects stop two, so the bogie clone lands at x 20 as its child.
		Move.finishcount = 2;
		transfer.Moveposition();
		GameObject bogie = GameObject.Find("Bogie3(Clone)");
		Assert.Equal(20f, bogie.transform.position.x);
		Assert.Same(GameObject.Find("Goodstransfer2").transform, bogie.transform.parent);
	}

	[Fact]
	public void BogieOnlyForGoodsTrainsAndStopsOneToThree()
	{
		// Train 5 at stops 0 and 4, outside one to three, and train 4 even at stop 1 make no bogie
		// clone.
		Goodstransfer transfer = goodsStops(5);
		foreach (int stop in new[] { 0, 4 })
		{
			Move.finishcount = stop;
			transfer.Moveposition();
		}
		restart();
		transfer = goodsStops(4);
		Move.finishcount = 1;
		transfer.Moveposition();
		Assert.False(shown("Bogie5(Clone)") || shown("Bogie4(Clone)"));
	}

	/// <summary>
	/// A crate at height 1 with one child crate. Both have renderers, because the goods test checks
	/// that both are enabled.
	/// </summary>
	static Goods goodsCrate(Transform parent = null)
	{
		GameObject crate = make("Crate", 0, 1, 0, parent);
		crate.AddComponent<Renderer>();
		make("Crate", 0, 1, 0, crate.transform).AddComponent<Renderer>();
		Goods goods = crate.AddComponent<Goods>();
		goods.ymax = 5;
		return goods;
	}

	[Fact]
	public void FinishingAStopPlacesTheBogieAndLiftsTheGoods()
	{
		// The count reads 0 after the first frame and an unrelated trigger. Only the Train3 finish
		// point moves it to 1 within 0.8 s, which places the bogie at stop one and lifts the
		// goods.
		goodsStops(3);
		Move.finishcount = 3;
		GameObject train = make("Player", tag: "Playerbody");
		train.AddComponent<Move>();
		GameObject finish = make("Finish");
		make("Train3", parent: finish.transform);
		finish.AddComponent<Trainfinishpoint>();
		Goods goods = goodsCrate();
		Host.Frame(0.02f);
		touch(train, "OnTriggerEnter", make("Tree"));
		Assert.Equal(0, Move.finishcount);
		touch(train, "OnTriggerEnter", GameObject.Find("Train3"));
		Host.Run(0.8f);
		Assert.Equal(1, Move.finishcount);
		Assert.Same(GameObject.Find("Goodstransfer1").transform, GameObject.Find("Bogie3(Clone)").transform.parent);
		Assert.True(goods.transform.position.y > 1);
	}

	[Fact]
	public void GoodsAreShownDetachedAndLifted()
	{
		// Goods under a wagon stay hidden while finishcount is 0. At 1 they show with their child,
		// leave the wagon and rise, and 5 s later they rest at 3, 1, 0.
		Goods goods = goodsCrate(make("Wagon", 0, 1, 0).transform);
		GameObject crate = goods.gameObject;
		goods.xmax = 3;
		goods.finalypos = 2;
		Host.Run(0.5f);
		Assert.False(crate.renderer.enabled);
		Move.finishcount = 1;
		Host.Run(1);
		Assert.True(crate.renderer.enabled && crate.transform.FindChild("Crate").renderer.enabled);
		Assert.Null(crate.transform.parent);
		Assert.True(crate.transform.position.y > 1);
		Host.Run(5);
		Assert.Equal(new Vector3(3, 1, 0).ToString(), crate.transform.position.ToString());
	}

	/// <summary>
	/// A walker with a destroytime of 2 s, an animation and a hidden mesh child named default.
	/// </summary>
	static GameObject passenger(string name, string tag)
	{
		moveto walker = make(name, tag: tag).AddComponent<moveto>();
		walker.destroytime = 2;
		walker.gameObject.AddComponent<Animation>();
		make("default", parent: walker.transform).AddComponent<SkinnedMeshRenderer>().enabled = false;
		return walker.gameObject;
	}

	[Fact]
	public void PassengersWalkOffAtTheirStop()
	{
		// At stop 1 the character1 walker plays its looping walk and is about 1.5 along z after 1
		// s, while the character2 one stays put. At 2.1 s the first is deactivated. At stop 2 the
		// second walker's mesh shows and its Z_SUIT2 clip runs at 0.75.
		GameObject first = passenger("Man", "character1"), incha = passenger("Incha", "character2");
		Host.Frame(0.02f);
		Move.finishcount = 1;
		Host.Run(1);
		Assert.True(first.animation.isPlaying);
		Assert.Equal(WrapMode.Loop, first.animation.wrapMode);
		Assert.InRange(first.transform.position.z, 1.4f, 1.6f);
		Assert.Equal(0f, incha.transform.position.z);
		Host.Run(1.1f);
		Assert.False(first.activeSelf);
		Move.finishcount = 2;
		Host.Frame(0.02f);
		Assert.True(incha.transform.FindChild("default").GetComponent<SkinnedMeshRenderer>().enabled);
		Assert.Equal(0.75f, incha.animation["Z_SUIT2"].speed);

		// With train 2, the passenger is deactivated on its first frame.
		restart();
		Menu.Trainnumber = 2;
		first = passenger("Man", "character1");
		Host.Frame(0.02f);
		Assert.False(first.activeSelf);
	}

	[Fact]
	public void TrackSwitchesOnceAfterItsTrigger()
	{
		gui("Left", 0.1f, 0.1f);
		gui("Right", 0.8f, 0.1f);
		GameObject train = make("Train");
		train.AddComponent<Triggercheck>();
		Attachtrack attach = make("Switch", tag: "Lefttrigger").AddComponent<Attachtrack>();
		attach.track = make("Track");
		attach.trackobstacle = make("Obstacle");
		attach.setposition = new Vector3(4, 0, 2);
		// A left click before the trigger and a right click after it leave the obstacle. The next
		// left click removes it and moves the track to setposition. The click after that adds
		// nothing, so one switch is logged.
		click(150, 100);
		Assert.True(shown("Obstacle"));
		touch(train, "OnTriggerEnter", attach.gameObject);
		click(1050, 100);
		Assert.True(shown("Obstacle"));
		click(150, 100);
		click(150, 100);
		Host.Frame(0.02f);
		Assert.False(shown("Obstacle"));
		Assert.Equal(new Vector3(4, 0, 2).ToString(), attach.track.transform.position.ToString());
		Assert.Equal(1, logged("no of left times"));
	}

	[Fact]
	public void BackMarkersSetAndClearTheBackCheck()
	{
		// Only the Backcheck2 object sets isbackcheck and records its name. Leaving a different
		// object keeps both, and leaving that one clears them.
		GameObject train = make("Train");
		train.AddComponent<Backcheck>();
		touch(train, "OnTriggerEnter", make("Tree"));
		Assert.False(Move.isbackcheck);
		touch(train, "OnTriggerEnter", make("Backcheck2"));
		Assert.True(Move.isbackcheck);
		Assert.Equal("Backcheck2", Backcheck.Backname);
		touch(train, "OnTriggerExit", GameObject.Find("Tree"));
		Assert.True(Move.isbackcheck);
		touch(train, "OnTriggerExit", GameObject.Find("Backcheck2"));
		Assert.False(Move.isbackcheck);
		Assert.Equal("", Backcheck.Backname);
	}

	[Fact]
	public void RocksFallWhenThePlayerPassesThenFreeze()
	{
		// A car entering adds no rigidbody. The player gives each rock a rigidbody of mass 100000;
		// the rocks still fall at 2.9 s and are all kinematic by 3.1 s.
		GameObject rocks = make("Rocks");
		make("Rock1", parent: rocks.transform);
		make("Rock2", parent: rocks.transform);
		Rockfall fall = make("Rockfall").AddComponent<Rockfall>();
		fall.Objects = rocks.transform;
		touch(fall.gameObject, "OnTriggerEnter", make("Car"));
		Assert.Null(GameObject.Find("Rock1").rigidbody);
		touch(fall.gameObject, "OnTriggerEnter", make("Player", tag: "Playerbody"));
		foreach (Transform rock in rocks.transform) Assert.Equal(100000f, rock.rigidbody.mass);
		Host.Run(2.9f);
		Assert.False(GameObject.Find("Rock2").rigidbody.isKinematic);
		Host.Run(0.2f);
		Assert.True(GameObject.Find("Rock1").rigidbody.isKinematic && GameObject.Find("Rock2").rigidbody.isKinematic);
	}

	[Fact]
	public void LoopingTrainStandsUntilThePlayerEnters()
	{
		// The other train stays at z 0 until the player enters the trigger, then moves about 10
		// units in 1 s.
		GameObject other = make("OtherTrain");
		other.AddComponent<Loopmove>();
		traintrigger trigger = make("Trigger").AddComponent<traintrigger>();
		trigger.train = other;
		Host.Run(1);
		Assert.Equal(0f, other.transform.position.z);
		touch(trigger.gameObject, "OnTriggerEnter", make("Player", tag: "Playerbody"));
		Host.Run(1);
		Assert.Equal(10f, other.transform.position.z, 2);
	}

	[Fact]
	public void PanelTextureScrollsWithTime()
	{
		// Only material 1 scrolls. With front and backward set, 4 s at speed 0.5 bring the y
		// offset to -2. The x offset reads 3 after 6 s in all. ToLeft flips its sign, and one 0.02
		// s frame adds 0.01, giving -3.01.
		GameObject panel = make("Panel");
		panel.AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
		ArrowPanelAnimation arrows = panel.AddComponent<ArrowPanelAnimation>();
		arrows.indexValue = 1;
		arrows.AnimationSpeed = 0.5f;
		arrows.front = arrows.backward = true;
		Host.Run(4);
		Assert.Equal(-2f, panel.renderer.materials[1].mainTextureOffset.y, 2);
		arrows.front = false;
		Host.Run(2);
		Assert.Equal(3f, panel.renderer.materials[1].mainTextureOffset.x, 2);
		arrows.ToLeft = true;
		Host.Frame(0.02f);
		Assert.Equal(-3.01f, panel.renderer.materials[1].mainTextureOffset.x, 2);
	}

	[Fact]
	public void BoostPulsesBetweenHalfAndFull()
	{
		// Over 100 frames of 0.02 s, or 2 s with Timerepeat 1, the alpha dips to about 0.5 and
		// comes back to 1.
		GameObject boost = make("Boost");
		boost.AddComponent<Renderer>();
		boost.AddComponent<_boost>().Timerepeat = 1;
		float low = 1, high = 0;
		for (int i = 0; i < 100; i++)
		{
			Host.Frame(0.02f);
			low = System.Math.Min(low, boost.renderer.material.color.a);
			high = System.Math.Max(high, boost.renderer.material.color.a);
		}
		Assert.InRange(low, 0.45f, 0.55f);
		Assert.Equal(1f, high);
	}

	// Where the object is at the end of each of the next frames.
	static Vector3[] track(Transform t, int frames)
	{
		// Each frame is 0.02 s, so 50 frames cover one second.
		return Enumerable.Range(0, frames).Select(i => { Host.Frame(0.02f); return t.position; }).ToArray();
	}

	[Fact]
	public void HintsBounceAndLoop()
	{
		// Fistlevel starts the finger's bounce. After 4.9 s it is back at y 0.5; over the next
		// second it peaks at 0.7 and is drawn at 0.4 alpha. Relocate moves it to x 100.
		tweenTexture finger = gui("Finger", 0.5f, 0.5f).gameObject.AddComponent<tweenTexture>();
		Host.Frame(0.02f);
		tweenTexture.mee.Fistlevel();
		Host.Run(4.9f);
		Assert.Equal(0.5f, finger.transform.position.y);
		Assert.Equal(0.7f, track(finger.transform, 50).Max(p => p.y), 3);
		Assert.Equal(0.4f, finger.guiTexture.color.a, 3);
		finger.Relocate();
		Assert.Equal(100f, finger.transform.position.x);

		// The second hint starts at x 0.2 and reaches 0.3. It is back at 0.2 in the second half
		// second and heads out again in the last fifth, so it loops.
		tweentexture1 hint = gui("Hint", 0.2f).gameObject.AddComponent<tweentexture1>();
		Host.Frame(0.02f);
		tweentexture1.mee.tweenagain();
		float[] xs = track(hint.transform, 50).Select(p => p.x).ToArray();
		Assert.Equal(0.3f, xs.Max(), 3);
		Assert.Equal(0.2f, xs.Skip(25).Min(), 3);
		Assert.True(xs.Skip(40).Max() > 0.29f);
	}

	[Fact]
	public void WaterTileTellsItsReflectionAndWaterWhatDrawsIt()
	{
		// A tile under a water object tells that object's PlanarReflection about itself and its
		// WaterBase about the current camera. A lone tile uses the WaterBase on its own object.
		GameObject water = make("Water");
		PlanarReflection reflection = water.AddComponent<PlanarReflection>();
		WaterBase waterBase = water.AddComponent<WaterBase>();
		GameObject tile = make("Tile", parent: water.transform);
		tile.AddComponent<WaterTile>();
		GameObject lone = make("Lone");
		WaterBase own = lone.AddComponent<WaterBase>();
		lone.AddComponent<WaterTile>();
		Host.Frame(0.02f);
		Camera.current = make("Camera").AddComponent<Camera>();
		tile.SendMessage("OnWillRenderObject");
		lone.SendMessage("OnWillRenderObject");
		Assert.Same(tile.transform, reflection.tile);
		Assert.Same(Camera.current, waterBase.cam);
		Assert.Same(lone.transform, own.tile);
		Assert.Equal(0, logged("Error"));
	}
}
