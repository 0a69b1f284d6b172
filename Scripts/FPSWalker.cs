/*
 * Moves the player body by physics along its local x-axis while grounded, and applies its own
 * downward gravity. Score, lives, riddle count, grounded and pause state live in static fields
 * that other scripts read and change. The collision callbacks set grounded, which gates movement
 * here and also cube turning and chapter wins elsewhere. OnGUI draws the HUD each frame and, after
 * Escape, a pause menu with instructions and an exit. When lives reach zero, the game-over level
 * loads and the counters reset.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Rigidbody), typeof(CapsuleCollider))]
[System.Serializable]
public class FPSWalker : MonoBehaviour
{
	public int speed = 6;
	public int gravity = 20;
	public float  maxVelocityChange = 10.0f ;
	/// <summary>
	/// Static, so score, lives and riddle count carry across level loads; the chapter-win script
	/// saves score and lives to PlayerPrefs.
	/// </summary>
	public static int playerScore = 0;
	public static int playerLives = 3;
	public static int playerRiddle = 0;
	public static bool  grounded ;
	public static bool pauseMenu ;
	public AudioClip AddCoinScoreClip;
	public AudioClip LostALiveClip;
	public AudioClip AddALiveClip;
	public AudioClip CollectKeyClip;
	public GUISkin menuSkin ;
	public Texture2D menulogo;
	public string gameOverLevel = "";
	public static bool inTutLevel;
	public bool showWindowInstructions;
	public Texture2D NotOkButton;
	public Vector2 scrollViewVector = Vector2.zero;
	public Texture2D tutTexture001;
	public Texture2D tutTexture002;
	public Texture2D tutTexture003;
	public Texture2D tutTexture004;
	public Texture2D tutTexture005;
	public Texture2D tutTexture006;
	public Texture2D tutTexture007;
	public Texture2D tutTexture008;
	public Texture2D tutTexture009;
	public Texture2D tutTexture010;
	public Texture2D controlTexture01;
	public Texture2D playerTexture;
	public Texture2D scoreTexture;
	public Texture2D livesTexture;
	
	public virtual void  Awake (){
		Screen.showCursor = false;
		
		Application.targetFrameRate = 60;
		// Rotation is frozen so the body slides rather than tumbles, and built-in gravity is off
		// because FixedUpdate applies its own.
		rigidbody.freezeRotation = true;
		rigidbody.useGravity = false;
		rigidbody.isKinematic = false;
		grounded = false;
		
	}

	public virtual void  FixedUpdate (){
		if(grounded){
			// The target is a world-space velocity along the body's local x-axis, and
			// velocityChange is its difference from the current velocity, clamped per axis.
			// Example: axis 1, speed 6 and a current x velocity of -8 give a change of 14, clamped
			// to 10, so x velocity becomes 2 this step.
			var  targetVelocity = new Vector3( Input.GetAxis("Move Ball"), 0, 0 );
			targetVelocity = transform.TransformDirection( targetVelocity );
			targetVelocity *= speed;
			
			Vector3 velocity = rigidbody.velocity;
			var  velocityChange = (targetVelocity - velocity);

			velocityChange.x = Mathf.Clamp( velocityChange.x, -maxVelocityChange, maxVelocityChange );
			velocityChange.z = Mathf.Clamp( velocityChange.z, -maxVelocityChange, maxVelocityChange );

			// y is zeroed so steering never alters vertical speed, which comes only from the
			// gravity force below.
			velocityChange.y = 0;
			// VelocityChange ignores mass, so the clamped change is added to the velocity
			// directly.
			rigidbody.AddForce( velocityChange, ForceMode.VelocityChange );
		}
		
		// Applied every step, grounded or not; multiplying by mass makes the acceleration equal
		// gravity, 20 units per second squared by default.
		rigidbody.AddForce(new Vector3 (0, -gravity * rigidbody.mass, 0));
	}

	public virtual void  Update (){
		if(playerLives <= 0){
			Application.LoadLevel(gameOverLevel);
		    // The counters are static and outlive the load, so they are set back to a new game's
		    // three lives and zero score here.
		    playerLives = 3;
		    playerScore = 0;
		}
	}
	
	public virtual void  OnGUI (){
		GUI.skin = menuSkin;
		GUI.Label(new Rect(0, Screen.height -98, 300, 100), controlTexture01);

		GUI.Label(new Rect(Screen.width - 175, 5, 180, 50), playerTexture);
		// The name is read from a PlayerPrefs key suffixed with the current save slot id, falling
		// back to "No Name set" when absent.
		GUI.Label (new Rect (Screen.width -135 , 20, 180, 50),PlayerPrefs.GetString("Player Name" + SaveID_Maneger.currentSaveID, "No Name set") );

		GUI.Label(new Rect(Screen.width - 155 , 45, 180, 50), scoreTexture);
		GUI.Label(new Rect(Screen.width - 95, 65, 180, 50), ""+playerScore);

		GUI.Label(new Rect(Screen.width - 135 , 90, 180, 50), livesTexture);
		GUI.Label(new Rect(Screen.width - 75, 100, 180, 50), ""+playerLives);

		if (Input.GetKeyDown(KeyCode.Escape)) {
			Screen.showCursor = true;
			pauseMenu = true;
			Time.timeScale = 0.0000001f;
		}

		// Everything drawn after this is scaled by Screen.height / 1050, so menu coordinates are
		// laid out for a 1050-pixel-high screen; at 525 pixels high it all draws at half size. The
		// HUD above stays unscaled.
		GUIUtility.ScaleAroundPivot(Vector2.one * Screen.height / 1050, Vector2.zero);
		if(pauseMenu){
			GUI.Label(new Rect (25, 20, 704, 440), new GUIContent("", menulogo));
			/* Game Menu */
			if (GUI.Button(new Rect(200 , 380,300, 50), "Resume Game") || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return)) {
				// Enter or Return resumes as well as the button: the cursor is hidden and normal
				// time is restored.
				Screen.showCursor = false;
				showWindowInstructions = false;
				pauseMenu = false;
				Time.timeScale = 1.0f;
			}
		    
			// A toggle drawn as a button keeps the instructions window open across frames until it
			// is toggled off, closed with the button below, or the game resumes.
			showWindowInstructions = GUI.Toggle(new Rect(200, 440, 300, 50), showWindowInstructions, new GUIContent("Instructions", "Click To Display Instructions"), "button");
			if(showWindowInstructions){
				GUI.Window (0, new Rect (725, 170, 470, 600), ShowGameInstructionsWindow, "Instructions");
				GUI.Box(new Rect(725, 170 ,470,600), "");
				GUI.Box(new Rect(725, 170 ,470,600), "");
				GUI.Box(new Rect(725, 170 ,470,600), "");
				
				if(GUI.Button(new Rect(1200, 170, 50, 50), new GUIContent("", NotOkButton))){
					showWindowInstructions = false;
				}
			}
			// pauseMenu is checked again because Resume above may have cleared it during this same
			// call.
			if(pauseMenu && GUI.Button(new Rect(200 , 500,300, 50), "Exit Game")) {
			showWindowInstructions = false;
			pauseMenu = false;
				Time.timeScale = 1.0f;
				// Time scale is restored before loading, since it carries over into the next
				// scene.
				Application.LoadLevel("GuiScene2");
			}
		}
	}

	public virtual void  ShowGameInstructionsWindow ( int windowID  ){
		// The scroll content is 4120 high: ten 400-high images start at 10 and step by 410, so the
		// last one, at 3700, ends at 4100.
		scrollViewVector = GUI.BeginScrollView(new Rect(20,20,440,550), scrollViewVector, new Rect(0,0, 0, 4120));
		GUI.Label(new Rect(0, 10, 400, 400), tutTexture001);
		GUI.Label(new Rect(0, 420, 400, 400), tutTexture002);
		GUI.Label(new Rect(0, 830, 400, 400), tutTexture003);
		GUI.Label(new Rect(0, 1240, 400, 400), tutTexture004);
		GUI.Label(new Rect(0, 1650, 400, 400), tutTexture005);
		GUI.Label(new Rect(0, 2060, 400, 400), tutTexture006);
		GUI.Label(new Rect(0, 2470, 400, 400), tutTexture007);
		GUI.Label(new Rect(0, 2880, 400, 400), tutTexture008);
		GUI.Label(new Rect(0, 3290, 400, 400), tutTexture009);
		GUI.Label(new Rect(0, 3700, 400, 400), tutTexture010);
		GUI.EndScrollView();
	}
	
	public virtual void  AddPlayerLive (){
		
		playerLives += 1;
		// Sound plays only when the "sound" preference is 1; PlayerPrefs.GetInt returns 0 for a
		// missing key, so sound stays off until that preference is set.
		if(PlayerPrefs.GetInt("sound") == 1){
			audio.clip = AddALiveClip;
			audio.Play();
		}
	}
	
	public virtual void  LostPlayerLive (){
		
		playerLives -= 1;
		if(PlayerPrefs.GetInt("sound") == 1){
			audio.clip = LostALiveClip;
			audio.Play();
		}
	}
	
	public virtual void  NegScore (){
		playerScore -= 500;
	}
	
	public virtual void  AddScore (){
		playerScore += 1500;
	}

	public virtual void  AddChapterUnlockScore (){
		playerScore += 5000;
	}
	
	public virtual void  CoinScore (){
		playerScore += 250;
	
		if(PlayerPrefs.GetInt("sound") == 1){
			audio.clip = AddCoinScoreClip;
			audio.Play();
		}
		
	}
	
	
	public virtual void  RiddleCollect (){
		playerRiddle += 1;
	}
	
	public virtual void  PlayDoorSound (){
		
		if(PlayerPrefs.GetInt("sound") == 1){
			audio.clip = CollectKeyClip;
			audio.Play();
		}
	}
	
	public virtual void  OnCollisionStay ( Collision collision  ){
		// Each contact overwrites grounded in turn, so the last contact in the array decides: a
		// point below the body's centre means grounded, and one at or above it means not.
		foreach ( ContactPoint contact   in  collision.contacts  ){
			if( !(contact.point.y >= transform.position.y)){
				grounded = true;
			}
			else{
				grounded = false;
				
			}
		}
	}
	
	public virtual void  OnCollisionExit (){
		// Runs when contact with any collider ends, and clears grounded until the next
		// OnCollisionStay reports a contact below.
		grounded = false;
	}

	public virtual void  Main (){
	}
}
