/*
 * Checks the house scene end to end. Each test starts the host and clicks New Game to load level
 * 1, then drives the player with Host.Run command lines or direct Engine.Frame calls. It asserts
 * transforms, velocities, animator parameters, slots and message lines, read back by object name.
 * The expected numbers follow from what Scenes gives PlayerControl: speed 0.5, jumpStrength 300,
 * goingUpStrength 4 and pushStrength 50.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HouseTests {
	public HouseTests() {
		Host.Start();
		// Pixel (400, 336) maps to world (0, 2): orthographicSize 5 over 480 pixels gives one unit
		// per 48 pixels, and New Game stands at (0, 2).
		Host.Run("click 400 336");
	}

	static GameObject Find(string name) => Host.Find(name);
	static void Run(params string[] lines) => lines.ToList().ForEach(line => Host.Run(line));
	/// <summary>
	/// Touching puts the thing in reach and Space acts on it. Leaving afterwards ends the contact,
	/// so the next Take starts with nothing else in reach.
	/// </summary>
	static void Take(string thing) => Run($"touch {thing}", "Space", $"leave {thing}");
	static PlayerControl Control => Find("Player").GetComponent<PlayerControl>();
	static Vector3 Position => Find("Player").transform.position;
	static Vector2 Velocity => Find("Player").transform.rigidbody2D.velocity;
	static Animator Animator(string name) => Find(name).GetComponent<Animator>();
	static bool IsTrigger(string name) => Find(name).transform.collider2D.isTrigger;
	/// <summary>
	/// An empty slot has no sprite and reads as null, so a wholly empty inventory equals new
	/// string[4].
	/// </summary>
	static string[] Slots() => Enumerable.Range(1, 4).Select(i => Find("Slot" + i).GetComponent<SpriteRenderer>().sprite?.name).ToArray();
	static string[] Lines() => Enumerable.Range(1, 3).Select(i => Find("Line" + i).GetComponent<TextMesh>().text).ToArray();

	[Fact]
	public void ArrowsWalkInsideTheLimitsWithTheSpriteFlippedAndFootsteps() {
		// One frame of LeftArrow moves the player one step of 0.5, from x -6 to -6.5.
		Engine.Frame(new[] { KeyCode.LeftArrow });
		Assert.Equal(-6.5f, Position.x);
		Assert.Equal(-1, Find("PlayerSprite").transform.localScale.x);
		Assert.True(Animator("PlayerSprite").GetBool("iswalking"));
		Assert.True(Find("Player").transform.audio.isPlaying);
		Run("LeftArrow 9");
		// Nine more steps would reach -11, so -8 shows the clamp at maxLeft.
		Assert.Equal(-8, Position.x);
		Assert.False(Animator("PlayerSprite").GetBool("iswalking"));
		Assert.False(Find("Player").transform.audio.isPlaying);
		Run("RightArrow");
		Assert.Equal(-7.5f, Position.x);
		Assert.Equal(1, Find("PlayerSprite").transform.localScale.x);
		Assert.Equal(0, Velocity.x);
	}

	[Fact]
	public void SpaceJumpsFromTheGroundOnlyAndLandingEndsTheJump() {
		Run("Space");
		Assert.True(Animator("PlayerSprite").GetBool("isjumping"));
		Assert.Equal(300, Velocity.y);
		Run("leave Ground", "Space");
		// AddForce adds to the velocity, so a second jump would have made it 600; 300 shows Space
		// does nothing in the air.
		Assert.Equal(300, Velocity.y);
		Run("touch Ground");
		Assert.False(Animator("PlayerSprite").GetBool("isjumping"));
	}

	[Fact]
	public void SofaSofaAtasAndCupboardTurnSolidOrPassableByThePlayersHeight() {
		Find("Sofa").transform.collider2D.isTrigger = true;
		Find("SofaAtas").transform.collider2D.isTrigger = false;
		// Whether Sofa, SofaAtas and Cupboard are solid depends on the player's height when
		// touched. The position is therefore set before each touch, at heights 0, 1, 2, 4 and 205.
		Find("Player").transform.position = new Vector3(-6, 1, 0);
		Run("touch Sofa", "touch SofaAtas", "leave Sofa", "leave SofaAtas");
		Assert.False(IsTrigger("Sofa") || !IsTrigger("SofaAtas"));
		Find("Player").transform.position = new Vector3(-6, 0, 0);
		Run("touch Sofa", "leave Sofa");
		Assert.False(Find("MessageBox").activeSelf);
		Run("touch Pintu1", "leave Pintu1", "touch Sofa", "leave Sofa", "touch Cupboard", "leave Cupboard");
		Assert.True(IsTrigger("Sofa") && IsTrigger("Cupboard"));
		Assert.Equal("I see the key on", Lines()[0]);
		Find("Player").transform.position = new Vector3(-6, 2, 0);
		Run("touch Sofa", "touch SofaAtas");
		Assert.False(IsTrigger("Sofa") || IsTrigger("SofaAtas"));
		Assert.Equal("Jump again to the", Lines()[0]);
		Run("touch Cupboard");
		Assert.True(IsTrigger("Cupboard"));
		Find("Player").transform.position = new Vector3(-6, 4, 0);
		Run("leave Cupboard", "touch Cupboard");
		Assert.False(IsTrigger("Cupboard"));
		Find("Player").transform.position = new Vector3(-6, 0, 0);
		Run("leave SofaAtas", "touch SofaAtas");
		Assert.True(IsTrigger("SofaAtas"));
		Find("SecretRoom").SetActive(true);
		Find("Player").transform.position = new Vector3(-6, 205, 0);
		Run("leave Sofa", "touch Sofa", "leave Sofa", "touch Sofa");
		Assert.True(IsTrigger("Sofa"));
		Assert.Equal("I see the key on", Lines()[0]);
	}

	[Fact]
	public void StairsClimbWithSpaceAndGoDown() {
		Run("touch StairSteper");
		Assert.True(Find("ButtonUp").activeSelf);
		Run("Space", "leave StairSteper");
		Assert.False(Find("ButtonUp").activeSelf);
		Assert.Equal(4, Velocity.x);
		Run("touch StairStoper");
		Assert.True(Find("ButtonDown").activeSelf);
		Assert.Equal(0, Velocity.x);
		Run("Space");
		Assert.False(Find("ButtonDown").activeSelf);
		// Going down turns Ground into a trigger and sets the velocity to (-1, -1); touching
		// StairSteper again brings it back to (0, 0).
		Assert.True(IsTrigger("Ground"));
		Assert.Equal((-1, -1), (Velocity.x, Velocity.y));
		Run("leave StairStoper", "touch StairSteper");
		Assert.Equal((0, 0), (Velocity.x, Velocity.y));
	}

	[Fact]
	public void SpaceTakesWhatIsInReachIntoTheFirstFreeSlot() {
		Take("Kunci1");
		Take("LemariKunci");
		Take("LemariKunci");
		Take("Kulkas");
		// Items fill the first free slot in order. LemariKunci needs two Takes, so buka reaches 2,
		// while pick reaches 3 over the four Takes.
		Assert.Equal(new[] { "Kunci1", "Kunci2", "Ikan", null }, Slots());
		Assert.Null(Find("Kunci1"));
		Assert.Equal(0, Find("Kulkas").transform.childCount);
		Assert.Equal(2, Animator("LemariKunci").parameters["buka"]);
		Assert.Equal(3, Animator("PlayerSprite").parameters["pick"]);
		Run("Space");
		Assert.True(Animator("PlayerSprite").GetBool("isjumping"));
	}

	[Fact]
	public void ASlotsKeyOpensTheDoorInReachAndTheFishGoesToTheCat() {
		Take("Kunci1");
		Take("Kulkas");
		// Alpha2 holds the fish and Alpha3 is empty, so neither opens Pintu1. Alpha1, holding
		// Kunci1, disables every collider and starts the Animation, and the fish stays in slot 2.
		Run("touch Pintu1", "Alpha2", "Alpha3");
		Assert.True(Find("Pintu1").GetComponents<Collider2D>().All(c => c.enabled));
		Run("Alpha1");
		Assert.True(Find("Pintu1").GetComponents<Collider2D>().All(c => !c.enabled));
		Assert.True(Find("Pintu1").GetComponent<Animation>().enabled);
		Assert.Equal(new[] { null, "Ikan", null, null }, Slots());
		Run("leave Pintu1", "touch Cat", "Alpha2");
		Assert.Equal(1, Animator("Cat").parameters["walk"]);
		Assert.Equal(new string[4], Slots());
	}

	[Fact]
	public void DoorsLeadIntoTheirRoomsAndBack() {
		Take("Kunci3");
		Run("touch Pintu3", "Space");
		Assert.False(Find("Bathroom").activeSelf);
		Run("Alpha1");
		Assert.True(Find("Bathroom").activeSelf);
		Assert.Equal((14.60003f, 105.115f), (Position.x, Position.y));
		Run("leave Pintu3", "touch PintuKamarMandi", "Space", "leave PintuKamarMandi");
		Assert.False(Find("Bathroom").activeSelf);
		Assert.Equal((-4.050008f, 7.134999f), (Position.x, Position.y));
		Run("touch Pintu3", "Space", "leave Pintu3");
		Assert.True(Find("Bathroom").activeSelf);
		Run("touch TumpukanKardus", "touch PintuSecret", "Space");
		// PintuSecret does not open while TumpukanKardus is also touched; it opens once touched
		// alone.
		Assert.False(Find("SecretRoom").activeSelf);
		Run("leave TumpukanKardus", "leave PintuSecret", "touch PintuSecret", "Space", "leave PintuSecret");
		Assert.True(Find("SecretRoom").activeSelf);
		Assert.Equal(205.115f, Position.y);
		Run("touch PintuSecret2", "Space");
		Assert.False(Find("SecretRoom").activeSelf);
		Assert.Equal(21.435f, Position.y);
	}

	[Fact]
	public void FurniturePlaysItsAnimations() {
		foreach (var (thing, trigger) in new[] { ("tv", "tvnyala"), ("lemaridibuka", "bukalaci"), ("lemaridibuka2", "bukalaci"),
				("Saklar", "ganti"), ("LemariDapur", "bukalemari"), ("Kulkas", "bukakulkas") }) {
			Take(thing);
			Assert.Equal(1, Animator(thing).parameters[trigger]);
		}
	}

	[Fact]
	public void TheCurtainGivesUpTheDuckAndTheUnlockedLemariJaketTheJacket() {
		Take("Kunci3");
		Run("touch Pintu3", "Alpha1", "leave Pintu3");
		Take("Curtain");
		Assert.True(Control.IsBebekCompleted);
		Assert.Null(Find("Bebek"));
		Take("Kunci4");
		Run("touch PintuKamarMandi", "Space", "leave PintuKamarMandi", "touch Pintu4", "Alpha1", "leave Pintu4");
		Assert.True(Find("Bedroom").activeSelf);
		Take("KunciLemari");
		// KunciLemari in slot 1 unlocks LemariJaket (buka once) and leaves the slots empty; Space
		// then takes the jacket.
		Run("touch LemariJaket", "Alpha1");
		Assert.Equal(1, Animator("LemariJaket").parameters["buka"]);
		Assert.Equal(new string[4], Slots());
		Run("Space");
		Assert.True(Control.IsJaketCompleted);
		Assert.Null(Find("Jaket"));
	}

	[Fact]
	public void HintsShowTheLinesForTheLockedDoorAndTheKey() {
		Run("touch Pintu1");
		Assert.True(Find("MessageBox").activeSelf);
		Assert.Equal(new[] { "The door is locked,", "find the key to", "open the door!" }, Lines());
		Run("leave Pintu1", "touch Kunci1");
		Assert.Equal(new[] { " ", "Pick it!", " " }, Lines());
		Run("Space", "leave Kunci1", "touch Pintu1");
		Assert.Equal(new[] { "Select the key to open", "the door!", "" }, Lines());
	}

	[Fact]
	public void HoldingSpaceAtPushAreaPushesTheBox() {
		Run("touch PushArea");
		// Engine.Frame is called directly so that Space stays held over two consecutive frames;
		// the next frame, with no keys, ends pushing.
		Engine.Frame(new[] { KeyCode.Space });
		Engine.Frame(new[] { KeyCode.Space });
		Assert.True(Animator("PlayerSprite").GetBool("ispushing"));
		// While pushed, Kardus is solid and not kinematic, though Scenes builds it as a kinematic
		// trigger; leaving PushArea restores both.
		Assert.False(IsTrigger("Kardus") || Find("Kardus").transform.rigidbody2D.isKinematic);
		Engine.Frame();
		Assert.False(Animator("PlayerSprite").GetBool("ispushing"));
		Run("touch Kardus", "RightArrow");
		Assert.Equal(50, Velocity.x);
		Run("leave PushArea");
		Assert.True(IsTrigger("Kardus") && Find("Kardus").transform.rigidbody2D.isKinematic);
	}

	[Fact]
	public void EscapeTogglesThePauseScreenWhoseButtonLoadsTheMenu() {
		Run("Escape");
		Assert.True(Find("PauseScreen").activeSelf);
		// The second Escape hides the pause screen, so the click at its centre hits nothing and
		// level 1 stays loaded.
		Run("Escape", "click 400 240");
		Assert.False(Find("PauseScreen").activeSelf);
		Assert.Equal(1, Application.loadedLevel);
		Run("Escape");
		// Pixel (400, 240) is the centre of the pause screen's own camera, where BackToMenu
		// stands; loading level 0 rebuilds the menu.
		Assert.Equal(new[] { "level 0" }, Host.Run("click 400 240"));
		Assert.NotNull(Find("New Game"));
	}

	[Fact]
	public void TheMessageBoxHidesItself() {
		// The event line sends DisableMe to MessageBox, whose only script from Scenes is
		// SelfDisable.
		Run("touch Pintu1", "event MessageBox DisableMe");
		Assert.False(Find("MessageBox").activeSelf);
	}
}
