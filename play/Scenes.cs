// The game's two scenes, built in code as the Unity scenes would hold them. Art is blank sprites.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Level 0 builds the menu; any other level builds the house.
	/// </summary>
	public static void Build(int level) {
		if (level == 0)
			Menu();
		else
			House();
	}

	/// <summary>
	/// x and y are world coordinates. Line1 is listed at 3.5 under MessageBox at 3, and the tests
	/// read it back at world y 3.5.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent = null) {
		var made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		made.transform.parent = parent?.transform;
		return made;
	}

	static Transform Button(string name, float x, float y, GameObject parent = null) {
		var button = Make(name, x, y, parent);
		// A 4 by 1 unit box is 192 by 48 pixels, so a click hits it within 96 pixels sideways and
		// 24 up or down of its centre.
		button.AddComponent<Collider2D>().size = new Vector2(4, 1);
		return button.transform;
	}

	// The main menu. On the fixed screen of 800 by 480 pixels a world unit is 48 pixels:
	// New Game stands at pixel (400, 336), About at (400, 240), Setting at (400, 144).
	static void Menu() {
		var camera = Make("Main Camera", 0, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var menu = camera.AddComponent<MainMenu>();
		menu.buttonNew = Button("New Game", 0, 2);
		menu.buttonNew.gameObject.AddComponent<ButtonNewGame>();
		menu.buttonAbout = Button("About", 0, 0);
		menu.buttonSetting = Button("Setting", 0, -2);
		menu.aboutScreen = Make("About Screen", 0, 0).transform;
		menu.settingScreen = Make("Setting Screen", 0, 0).transform;
		// Close About is a child of About Screen, so it is shown and hidden with that screen.
		menu.buttonCloseAbout = Button("Close About", 3, -3, menu.aboutScreen.gameObject);
		menu.aboutScreen.gameObject.SetActive(false);
		menu.settingScreen.gameObject.SetActive(false);
	}

	// The house, a thing a line: its name, the thing it stands in (- for none), x, y, and its parts:
	// s a solid collider, t a trigger collider, a an Animator, n an Animation (off), k a kinematic Rigidbody2D,
	// r a SpriteRenderer, x a TextMesh; G tagged Ground, P tagged Pushable; h hidden at the start.
	// Floors: Ground (the living room), Dapur (the kitchen), Baca (the reading room), Gudang (the storeroom);
	// behind their doors, the Bathroom, the Bedroom and the SecretRoom.
	const string house = @"
Ground - 0 -1 sG
Dapur - 0 6 sG
Baca - 0 13.3 sG
Gudang - 0 20.4 sG
Stairs - -7 3 s
StairSteper Stairs -8 0 t
StairStoper Stairs -5 7 t
ButtonUp Stairs -8 1 h
ButtonDown Stairs -5 8 h
Pintu1 - 8 0 stn
Sofa - 2 0 s
SofaAtas - 2.5 1.5 t
Cupboard - 4 1.5 s
Kunci1 - 4 4 t
tv - -2 0 ta
lemaridibuka - -4 0 ta
Saklar - 0 1 ta
Pintu5 - 20 0 stn
Kulkas - 2 7 ta
Ikan Kulkas 2 7 -
LemariDapur - 4 7 ta
LemariKunci - 6 7 ta
Kunci2 LemariKunci 6 7 -
Pintu2 - 10 7 stn
Pintu3 - -4 7 t
Cat - 2 14 ta
Kunci3 - 0 14 t
lemaridibuka2 - -2 14 ta
Pintu4 - 6.4 14 t
TumpukanKardus - 10.6 21 t
PintuSecret - 10.6 21 t
Kardus - 4 21 tkP
PushArea Kardus 3 21 t
Bathroom - 14 104 h
KamarMandi Bathroom 14 104 sG
PintuKamarMandi Bathroom 14.6 105 t
Curtain Bathroom 10 105 ta
Bebek Curtain 10 105 -
Kunci4 Bathroom 8 105 t
Bedroom - 3 154 h
KamarTidur Bedroom 3 154 sG
PintuKamar Bedroom 3.3 155 t
LemariJaket Bedroom 6 155 ta
Jaket LemariJaket 6 155 -
KunciLemari Bedroom 0 155 t
SecretRoom - 8 204 h
Secret SecretRoom 8 204 sG
PintuSecret2 SecretRoom 8.2 205 t
KunciEmas SecretRoom 4 205 t
Kunci5 SecretRoom 2 205 t
MessageBox - 0 3 h
Line1 MessageBox 0 3.5 x
Line2 MessageBox 0 3 x
Line3 MessageBox 0 2.5 x
Slot1 - -3 -4 r
Slot2 - -1 -4 r
Slot3 - 1 -4 r
Slot4 - 3 -4 r
ButtonLeft - -7 -4 -
ButtonRight - -5 -4 -
ButtonAction - 7 -4 -
PauseScreen - 0 -100 h
BackToMenu PauseScreen 0 -100 s
Player - -6 0 s
PlayerSprite Player -6 0 a";

	// The pause screen's back-to-menu button stands at pixel (400, 240) of its own camera.
	static void House() {
		// The text opens with a line break, which leaves an empty first entry to drop. Every line
		// must hold exactly five words. A carriage return from CRLF line ends sticks to the parts
		// word, where the switch ignores it.
		foreach (var line in house.Split('\n', StringSplitOptions.RemoveEmptyEntries)) {
			var words = line.Split(' ');
			// Invariant parsing keeps "3.5" at 3.5 under a culture with a comma decimal and a dot
			// group separator, where it would read as 35. A thing's parent must stand on an
			// earlier line, because it is looked up while the lines are made.
			var made = Make(words[0], float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture), Host.Find(words[1]));
			foreach (char part in words[4]) {
				switch (part) {
				case 's': made.AddComponent<Collider2D>(); break;
				case 't': made.AddComponent<Collider2D>().isTrigger = true; break;
				case 'a': made.AddComponent<Animator>(); break;
				case 'n': made.AddComponent<Animation>().enabled = false; break;
				case 'k': made.AddComponent<Rigidbody2D>().isKinematic = true; break;
				case 'r': made.AddComponent<SpriteRenderer>(); break;
				case 'x': made.AddComponent<TextMesh>(); break;
				case 'G': made.tag = "Ground"; break;
				case 'P': made.tag = "Pushable"; break;
				// Hidden things are built whole first. Their children are made under them while
				// they are already inactive.
				case 'h': made.SetActive(false); break;
				}
			}
		}
		var stairs = Host.Find("Stairs").AddComponent<Stairs>();
		stairs.buttonUp = Host.Find("ButtonUp").transform;
		stairs.buttonDown = Host.Find("ButtonDown").transform;
		var pauseScreen = Host.Find("PauseScreen");
		pauseScreen.AddComponent<Camera>();
		pauseScreen.AddComponent<Pause>().backtomenu = Host.Find("BackToMenu").transform;
		var messageBox = Host.Find("MessageBox");
		messageBox.AddComponent<SelfDisable>();

		var player = Host.Find("Player");
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<AudioSource>();
		var control = player.AddComponent<PlayerControl>();
		control.playerSprite = Host.Find("PlayerSprite").transform;
		// Each walking frame moves the player 0.5 units, so -6 becomes -6.5.
		control.speed = 0.5f;
		// Jumping sets the vertical velocity to 300. Going up the stairs sets the horizontal
		// velocity to 4. Pushing the box gives 50.
		control.jumpStrength = 300;
		control.goingUpStrength = 4;
		control.pushStrength = 50;
		// Walking stops at x -8 on the left and 24 on the right.
		control.maxLeft = -8;
		control.maxRight = 24;
		control.messageBox = messageBox;
		control.messageLine1 = Host.Find("Line1").GetComponent<TextMesh>();
		control.messageLine2 = Host.Find("Line2").GetComponent<TextMesh>();
		control.messageLine3 = Host.Find("Line3").GetComponent<TextMesh>();
		control.bathroom = Host.Find("Bathroom").transform;
		control.bedroom = Host.Find("Bedroom").transform;
		control.secretroom = Host.Find("SecretRoom").transform;
		// The sprites carry only names, one per thing that can sit in a slot. The tests read the
		// slots back by these names.
		control.slotlist = "Kunci1 Pintu1 Kunci2 Pintu2 Ikan Kunci3 Pintu3 Bebek Kunci4 Pintu4 Kucing Gunting Jaket KunciLemari KunciEmas Kunci5 Pintu5"
			.Split(' ').Select(name => new Sprite { name = name }).ToArray();
		control.slotcontainer = Enumerable.Range(1, 4).Select(i => Host.Find("Slot" + i).GetComponent<SpriteRenderer>()).ToArray();
		control.buttonLeft = Host.Find("ButtonLeft").transform;
		control.buttonRight = Host.Find("ButtonRight").transform;
		control.buttonAction = Host.Find("ButtonAction").transform;
		// The slot buttons share the slot renderers' transforms. Slot1 answers Alpha1 and so on.
		control.buttonSlot1 = control.slotcontainer[0].transform;
		control.buttonSlot2 = control.slotcontainer[1].transform;
		control.buttonSlot3 = control.slotcontainer[2].transform;
		control.buttonSlot4 = control.slotcontainer[3].transform;
		control.pauseScreen = pauseScreen.transform;
		control.secondCamera = Make("Second Camera", 0, 0).AddComponent<Camera>();
		// The player starts standing on Ground, so the first Space jumps.
		Engine.Touch(player, Host.Find("Ground"));
	}
}
