/*
 * Drives a first-person player on a touch screen. Each frame it reads the active touch and casts a
 * ray from the current camera. When a tap ends on a collider away from the on-screen controls, it
 * acts on the collider's tag. A single tap waits singleTapWaitTime in a coroutine, and a double
 * tap arriving in that window cancels it through the shared doubleTap flag and performs the action
 * instead: collect, use, open a drawer or document, try a puzzle. The string gameMode switches
 * between Main, Inventory and Document and picks the ray's camera, while mouseDisable and
 * mouseEnable hide and restore the controls around the bag, document and hint screens.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerCollisions : MonoBehaviour
{
    public Camera mainCam; // Main camera in first-person view.
    public Camera cutsceneCam; // Camera in third-person view.
    /// <summary>
    /// Code compares it against "Main", "Inventory" and "Document"; Start sets "Main" only when the
    /// SaveGame preference is not 1, otherwise the Inspector value stays.
    /// </summary>
    public string gameMode; // Varies game settings based on code.
    /// <summary>
    /// Holds the name of the item chosen in the bag, or the literal string "null" when none is
    /// chosen; processDoubleTouch uses that sentinel to tell a plain puzzle look from an attempt
    /// with an item.
    /// </summary>
    public string inUse; // Objects that are used to solve puzzles.
    public bool invOpen; // State of inventory toggle variable.
    public string mouseMode; // State of cursor in particular game mode.
    public Texture cursorStandard; // Standard mouse cursor design.
    public Texture cursorPickup; // Mouse on collider design.
    public Texture cursorImage;
    /// <summary>
    /// Maximum raycast distance: 8 in Main and Inventory, dropped to 1 while a document is shown
    /// and put back to 8 when it closes.
    /// </summary>
    public int rayLenght; // Modifies length of raycast.
    public float timer;
    public float startTime;
    /// <summary>
    /// Gate for the hint screen in OnGUI; Start sets it true only when the SaveGame preference is
    /// not 1.
    /// </summary>
    public bool mouseActive;
    public bool showHelp; // Toggle for in-game help text.
    public GUIStyle hintStyle;
    public AudioClip footStep;
    public AudioClip docOpen;
    public AudioClip collect;
    public AudioClip drawMove;
    public AudioClip bagOpen;
    public AudioClip moveSound;
    public GUITexture leftJoystick;
    public GUITexture rightJoystick;
    public GUITexture crouchBtn;
    public GUITexture inventoryIcon;
    /// <summary>
    /// Camera heights for crouching and standing; Update steps the MainCamera toward one of them by
    /// crouchSpeed each frame.
    /// </summary>
    public float crouchYpos;
    public float standYpos;
    public float crouchSpeed;
    /// <summary>
    /// Alpha given to the crouch button while it is held and while it is released.
    /// </summary>
    public float crouchPressedAlpha;
    public float crouchReleasedAlpha;
    /// <summary>
    /// Seconds a single tap waits before acting, which is the window in which a second tap turns it
    /// into a double tap.
    /// </summary>
    public float singleTapWaitTime;
    /// <summary>
    /// Set by a double tap so the pending single-tap coroutine skips its action; that coroutine
    /// clears it again.
    /// </summary>
    private bool doubleTap;
    /// <summary>
    /// True from a Main-mode touch that lands on a control until a touch ends without a valid hit
    /// or every finger lifts.
    /// </summary>
    private bool touchStartedOnGUIs;

    /// <summary>
    /// Hides the caption and document text and resets the interaction state to Main defaults.
    /// </summary>
    public virtual void Start()
    {
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = false;
        ((GUIText)GameObject.Find("docText").GetComponent(typeof(GUIText))).enabled = false;
        this.mouseMode = "standard";
        UnityEngine.Screen.showCursor = false;
        if (PlayerPrefs.GetInt("SaveGame") != 1)
        {
            this.gameMode = "Main";
            this.mouseActive = true;
        }
        this.inUse = "null";
        this.rayLenght = 8;
        this.invOpen = false;
        this.showHelp = false;
        doubleTap = false;
        touchStartedOnGUIs = false;
    }

    /// <summary>
    /// Runs the whole per-frame input path in order: pick a touch, build a ray for the current
    /// mode, dispatch single or double taps, then handle footsteps, crouch, the bag icon and
    /// Escape.
    /// </summary>
    public virtual void Update()
    {
        RaycastHit hit = default(RaycastHit);
        Ray ray = default(Ray);
        int tap = 0;
        bool touchOffGuis = false;
        bool crouching = false;
        Touch touch = default(Touch);
        // Turns off physics contacts between layer 8 and layers 9 and 10; repeating the calls each
        // frame gives the same result.
        Physics.IgnoreLayerCollision(8, 9, true);
        Physics.IgnoreLayerCollision(8, 10, true);
        // The horizontal input axis turns the player by up to 1.5 degrees per frame.
        this.transform.Rotate(0, Input.GetAxis("Horizontal") * 1.5F, 0);
        if (Input.touchCount > 0)
        {
            Vector3 touchPos = default(Vector3);
            // With one finger the ray follows it; with two it follows the second, index 1. Three
            // or more fingers leave touch at its default, so its tapCount is 0, its phase is not
            // Ended and no tap is dispatched.
            if (Input.touchCount == 1)
            {
                touchPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0);
                touch = Input.GetTouch(0);
            }
            else if (Input.touchCount == 2)
            {
                touchPos = new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, 0);
                touch = Input.GetTouch(1);
            }
            tap = touch.tapCount;
            // Crouch is always read from the first finger, whichever finger drives the ray.
            crouching = isCrouching(Input.GetTouch(0).position, this.mainCam);
            if (this.gameMode == "Inventory")
            {
                // In the bag view the ray comes from cutsceneCam so taps land on the bag contents,
                // while the control hit tests still use mainCam.
                ray = this.cutsceneCam.ScreenPointToRay(touchPos);
                touchOffGuis = isTouchOffGuis(touch.position, this.mainCam);
            }
            if (this.gameMode == "Main")
            {
                ray = UnityEngine.Camera.main.ScreenPointToRay(touchPos);
                touchOffGuis = this.isTouchOffGuis(touch.position, this.mainCam);
                if (!touchOffGuis)
                {
                    // Set when the touch is on the controls in Main mode; single taps are then
                    // processed only while the crouch button is also held (see the check below).
                    this.touchStartedOnGUIs = true;
                }
            }
            // Document mode builds no ray; this branch acts only on a finished double tap, which
            // closes the document, restores the controls and Main mode and puts the ray length
            // back to 8.
            if (this.gameMode == "Document")
            {
                if (tap == 2 && touch.phase == TouchPhase.Ended)
                {
                    ((Puzzles)GameObject.Find("Caption").GetComponent(typeof(Puzzles))).StartCoroutine_Auto(((Puzzles)GameObject.Find("Caption").GetComponent(typeof(Puzzles))).afterDocAction());
                    ((FadeTexture)GameObject.Find("Fader").GetComponent(typeof(FadeTexture))).reset();
                    this.mouseEnable();
                    ((GUIText)GameObject.Find("docText").GetComponent(typeof(GUIText))).enabled = false;
                    this.gameMode = "Main";
                    this.rayLenght = 8;
                    touchOffGuis = true;
                }
            }
            // A ray hit counts only when the touch is off every on-screen control; the Document
            // branch forces touchOffGuis true after a double tap.
            if (Physics.Raycast(ray, out hit, this.rayLenght) && touchOffGuis != false && touch.phase == TouchPhase.Ended)
            { // if player touches a gameobject with a certain tag
                // Worked case: the first tap ends with tapCount 1 and a coroutine waits
                // singleTapWaitTime; if the second tap ends inside that wait with tapCount 2,
                // doubleTap is set below and the waiting coroutine drops its caption.
                if (hit.collider.gameObject != null && tap == 1)
                {
                    if (!touchStartedOnGUIs || (touchStartedOnGUIs && crouching != false))
                    {
                        // A double tap with no single tap pending leaves nothing to cancel.
                        this.doubleTap = false;
                        this.StartCoroutine_Auto(this.processSingleTouch(hit));
                    }
                }
                if (hit.collider.gameObject != null && tap == 2)
                {
                    this.doubleTap = true;
                    ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
                    ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = false;
                    // The caption is cleared before the double-tap action so an earlier caption
                    // does not stay over it.
                    this.processDoubleTouch(hit);
                }
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                // A touch that ends without a valid hit off the controls clears the
                // started-on-controls flag.
                this.touchStartedOnGUIs = false;
            }
        }
        // Lifting every finger also clears the flag, covering touches that never reach the Ended
        // check above.
        if (Input.touchCount <= 0 && this.touchStartedOnGUIs)
        {
            this.touchStartedOnGUIs = false;
        }
        // Footsteps loop while the touch is on the movement stick and the stick is shown; with no
        // touches the default position is used.
        if (!isTouchOffMove(touch.position, this.mainCam) && !this.audio.isPlaying && this.leftJoystick.enabled)
        {
            ((AudioSource)this.GetComponent(typeof(AudioSource))).Play();
        }
        // Footsteps stop only when no finger is down, not when the finger merely leaves the stick.
        if (Input.touchCount <= 0 && this.audio.isPlaying)
        {
            ((AudioSource)this.GetComponent(typeof(AudioSource))).Stop();
        }
        // Crouching runs only while the crouch button is shown, so it freezes once mouseDisable
        // hides the controls. With stand 1.6, crouch 1.0 and speed 0.25, holding moves y through
        // 1.6, 1.35, 1.1, 0.85 and stops there because 0.85 is below 1.0.
        if (crouching && this.crouchBtn.guiTexture.enabled)
        {
            if (GameObject.FindGameObjectWithTag("MainCamera").transform.position.y > this.crouchYpos)
            {
                Vector3 _position = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
                _position.y = GameObject.FindGameObjectWithTag("MainCamera").transform.position.y - this.crouchSpeed;
                GameObject.FindGameObjectWithTag("MainCamera").transform.position = _position;
            }
            Color _color = this.crouchBtn.color;
            _color.a = this.crouchPressedAlpha;
            this.crouchBtn.color = _color;
        }
        // With no touch, crouching stays false, so the camera climbs back in crouchSpeed steps
        // until it reaches or passes standYpos.
        if (!crouching && this.crouchBtn.guiTexture.enabled)
        {
            if (GameObject.FindGameObjectWithTag("MainCamera").transform.position.y < this.standYpos)
            {
                Vector3 _position = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
                _position.y = GameObject.FindGameObjectWithTag("MainCamera").transform.position.y + this.crouchSpeed;
                GameObject.FindGameObjectWithTag("MainCamera").transform.position = _position;
            }
            Color _color = this.crouchBtn.color;
            _color.a = this.crouchReleasedAlpha;
            this.crouchBtn.color = _color;
        }
        bool touchInv = false;
        if (Input.touchCount > 0)
        {
            // The bag icon responds only to the first finger ending on it while the icon is
            // enabled.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                touchInv = this.inventoryIcon.HitTest(Input.GetTouch(0).position, this.mainCam) && this.inventoryIcon.enabled;
            }
        }
        // Blocked while the hint screen is up; outside Main and Inventory, such as in Document
        // mode, a tap on the icon does nothing.
        if (touchInv && this.showHelp == false)
        {
            if (this.gameMode == "Main" || this.gameMode == "Inventory")
            {
                Debug.Log("LOG: " + this.invOpen);
                if (this.invOpen == false)
                {
                    // invOpen is set here at once, and InvAnimIn sets it again after its
                    // half-second delay.
                    this.invOpen = true;
                    this.gameMode = "Inventory";
                    this.StartCoroutine_Auto(this.InvAnimIn());
                    this.mouseDisable();
                    // The bag icon stays shown so that a tap on it closes the bag again.
                    this.inventoryIcon.enabled = true;
                    ((inUseIcon)GameObject.Find("itemIcon").GetComponent(typeof(inUseIcon))).enable();
                    // Opening the bag drops any chosen item, so a puzzle double tap right after
                    // shows only the plain caption.
                    this.inUse = "null";
                }
                else if (this.invOpen == true)
                {
                    // Closing goes straight back to mainCam with no closing animation.
                    this.invOpen = false;
                    this.InvAnimOut();
                }
            }
        }
        // Escape opens the hint screen only from Main; OnGUI draws it on its next pass.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (this.gameMode == "Main")
            {
                this.mouseDisable();
                this.showHelp = true;
            }
        }
    }

    /// <summary>
    /// Draws the hint screen while showHelp is set: a box with the current hint from Puzzles plus
    /// two buttons, Done to resume play and Quit to fade out and load scene 0.
    /// </summary>
    public virtual void OnGUI()
    {
        // mouseActive is set in Start at every stage but 1, where the opening sets it once it
        // hands control back; until then the hint screen never draws.
        if (this.mouseActive && this.showHelp)
        {
            // The window is 80% of the screen with a 10% margin on each side; on 1280x720 it sits
            // at (128, 72) sized 1024x576, and the buttons sit at 20% and 50% across and 80% down
            // inside it.
            float GUIWi = Screen.width * 0.8F;
            float GUIHe = Screen.height * 0.8F;
            float GUIWiSpacer = Screen.width * 0.1F;
            float GUIHeSpacer = Screen.height * 0.1F;
            Rect viewWindow = new Rect(GUIWiSpacer, GUIHeSpacer, GUIWi, GUIHe);
            // Called on every GUI pass, so the controls are hidden again on each pass for as long
            // as the screen is up.
            this.mouseDisable();
            GUILayout.BeginArea(viewWindow);
            // Left padding is an eighth of the screen width in pixels, for example 160 on a
            // 1280-wide screen.
            this.hintStyle.padding.left = Screen.width / 8;
            GUI.Box(new Rect(0, 0, viewWindow.width, viewWindow.height), ((Puzzles)GameObject.Find("Caption").GetComponent(typeof(Puzzles))).getHint(), this.hintStyle);
            if (GUI.Button(new Rect(viewWindow.width * 0.2F, viewWindow.height * 0.8F, viewWindow.width * 0.2F, viewWindow.height * 0.1F), "Done"))
            {
                // Done hides the screen and restores the controls; the extra enable of
                // FirstPersonControl repeats what mouseEnable already does.
                this.showHelp = false;
                mouseEnable();
                ((FirstPersonControl)GameObject.Find("Player").GetComponent(typeof(FirstPersonControl))).enabled = true;
            }
            if (GUI.Button(new Rect(viewWindow.width * 0.5F, viewWindow.height * 0.8F, viewWindow.width * 0.2F, viewWindow.height * 0.1F), "Quit"))
            {
                this.StartCoroutine_Auto(this.quit());
            }
            GUILayout.EndArea();
        }
    }

    /// <summary>
    /// Coroutine that opens the bag view. It starts the inventory camera animation, switches from
    /// mainCam to cutsceneCam and plays the bag sound at once, then after half a second animates
    /// the bag and girl opening.
    /// </summary>
    public virtual IEnumerator InvAnimIn()
    {
        GameObject cc = GameObject.Find("InventoryCamera");
        GameObject bag = GameObject.Find("bag");
        GameObject girl = GameObject.Find("girl");
        cc.animation.Play("InventoryIn");
        this.mainCam.enabled = false;
        this.cutsceneCam.enabled = true;
        this.audio.PlayOneShot(bagOpen);
        yield return new WaitForSeconds(0.5F);
        bag.animation.Play("OpenBag");
        girl.animation.Play("openBag");
        this.invOpen = true;
    }

    /// <summary>
    /// Closes the bag view at once: switches back to mainCam, returns to Main mode and restores the
    /// controls. Both the bag icon and choosing an item call it.
    /// </summary>
    public virtual void InvAnimOut()
    {
        this.mainCam.enabled = true;
        this.cutsceneCam.enabled = false;
        this.gameMode = "Main";
        this.mouseEnable();
        this.invOpen = false;
    }

    /// <summary>
    /// Disables FirstPersonControl and hides the controls; the two joysticks are switched off both
    /// as components and through guiTexture, the crouch button and bag icon only through
    /// guiTexture, which is the flag the crouch code checks.
    /// </summary>
    public virtual void mouseDisable()
    {
        ((FirstPersonControl)GameObject.Find("Player").GetComponent(typeof(FirstPersonControl))).enabled = false;
        this.leftJoystick.enabled = false;
        this.rightJoystick.enabled = false;
        this.leftJoystick.guiTexture.enabled = false;
        this.rightJoystick.guiTexture.enabled = false;
        this.crouchBtn.guiTexture.enabled = false;
        this.inventoryIcon.guiTexture.enabled = false;
    }

    /// <summary>
    /// Exact reverse of mouseDisable, called when the bag, a document or the hint screen closes.
    /// </summary>
    public virtual void mouseEnable()
    {
        ((FirstPersonControl)GameObject.Find("Player").GetComponent(typeof(FirstPersonControl))).enabled = true;
        this.leftJoystick.enabled = true;
        this.rightJoystick.enabled = true;
        this.leftJoystick.guiTexture.enabled = true;
        this.rightJoystick.guiTexture.enabled = true;
        this.crouchBtn.guiTexture.enabled = true;
        this.inventoryIcon.guiTexture.enabled = true;
    }

    /// <summary>
    /// Starts the house fade, waits one second so it can play, then loads scene index 0.
    /// </summary>
    public virtual IEnumerator quit()
    {
        ((HouseFade)GameObject.Find("Fader").GetComponent(typeof(HouseFade))).fadeIn();
        yield return new WaitForSeconds(1);
        Application.LoadLevel(0);
    }

    /// <summary>
    /// True only when the point is outside both joysticks, the crouch button and the bag icon, so a
    /// tap on any control never reaches the raycast.
    /// </summary>
    public virtual bool isTouchOffGuis(Vector2 touchPos, Camera cam)
    {
        return !this.leftJoystick.HitTest(touchPos, cam) && !this.rightJoystick.HitTest(touchPos, cam) && !this.crouchBtn.HitTest(touchPos, cam) && !this.inventoryIcon.HitTest(touchPos, cam);
    }

    /// <summary>
    /// Checks only the left stick, which drives the footstep sound.
    /// </summary>
    public virtual bool isTouchOffMove(Vector2 touchPos, Camera cam)
    {
        return !this.leftJoystick.HitTest(touchPos, cam);
    }

    /// <summary>
    /// Crouch is a hold: it is true only in frames where the first finger is over the button.
    /// </summary>
    public virtual bool isCrouching(Vector2 touchPos, Camera cam)
    {
        return this.crouchBtn.HitTest(touchPos, cam);
    }

    /// <summary>
    /// Coroutine for a one-finger tap: after singleTapWaitTime, unless a double tap arrived
    /// meanwhile, it shows the caption named after the hit object for any listed tag. The
    /// RaycastHit struct was copied when the tap ended, so the caption refers to that object even
    /// if the view has since moved.
    /// </summary>
    public virtual IEnumerator processSingleTouch(RaycastHit hit)
    {
        yield return new WaitForSeconds(this.singleTapWaitTime);
        if (!this.doubleTap)
        {
            // Static is the only tag that skips clearing the caption text first; every other tag
            // runs the same clear, set, show and timer steps.
            if (hit.collider.gameObject.tag == "Static")
            {
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).StartCoroutine_Auto(((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).setMessage(hit.collider.gameObject.transform.name));
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = true;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).startTimer();
            }
            if (hit.collider.gameObject.tag == "Collectible")
            {
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).StartCoroutine_Auto(((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).setMessage(hit.collider.gameObject.transform.name));
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = true;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).startTimer();
            }
            if (hit.collider.gameObject.tag == "Drawer")
            {
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).StartCoroutine_Auto(((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).setMessage(hit.collider.gameObject.transform.name));
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = true;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).startTimer();
            }
            if (hit.collider.gameObject.tag == "Document")
            {
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).StartCoroutine_Auto(((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).setMessage(hit.collider.gameObject.transform.name));
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = true;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).startTimer();
            }
            if (hit.collider.gameObject.tag == "Puzzle")
            {
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).StartCoroutine_Auto(((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).setMessage(hit.collider.gameObject.transform.name));
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = true;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).startTimer();
            }
            if (hit.collider.gameObject.tag == "Movable")
            {
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).StartCoroutine_Auto(((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).setMessage(hit.collider.gameObject.transform.name));
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = true;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).startTimer();
            }

            if (hit.collider.gameObject.tag == "Paper")
            {
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).StartCoroutine_Auto(((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).setMessage(hit.collider.gameObject.transform.name));
                ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = true;
                ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).startTimer();
            }
        }
        else
        {
            // Consumes the double-tap flag so the next single tap is not cancelled.
            this.doubleTap = false;
        }
    }

    /// <summary>
    /// Carries out the double-tap action by the hit object's tag; the checks are separate ifs, but
    /// an object has one tag and the two Puzzle checks exclude each other, so at most one branch
    /// runs.
    /// </summary>
    public virtual void processDoubleTouch(RaycastHit hit)
    {
        if (hit.collider.gameObject.tag == "Collectible" && this.gameMode == "Main")
        {
            this.audio.PlayOneShot(collect);
            // This one named photo goes to Puzzles.photoReplace instead of into a slot.
            if (hit.collider.gameObject.name == "Photo (Girl)")
            {
                ((Puzzles)GameObject.Find("Caption").GetComponent(typeof(Puzzles))).photoReplace();
            }
            else
            {
                // The slot name is "Slot" plus the number returned by getSlot, so 3 gives "Slot3".
                string slotName = "Slot" + ((Inventory)GameObject.Find("Inventory").GetComponent(typeof(Inventory))).getSlot();
                print(slotName);
                GameObject.Find(hit.collider.gameObject.name).transform.parent = GameObject.Find(slotName).transform;
                // Each axis is multiplied by -0.4, so a scale of (1, 1, 1) becomes (-0.4, -0.4,
                // -0.4).
                Vector3 _localScale = hit.collider.gameObject.transform.localScale;
                _localScale.x *= -0.4F;
                hit.collider.gameObject.transform.localScale = _localScale;
                Vector3 _localScale1 = hit.collider.gameObject.transform.localScale;
                _localScale1.y *= -0.4F;
                hit.collider.gameObject.transform.localScale = _localScale1;
                Vector3 _localScale2 = hit.collider.gameObject.transform.localScale;
                _localScale2.z *= -0.4F;
                hit.collider.gameObject.transform.localScale = _localScale2;
                // The item is moved onto the slot's position and parented to it, then the slot
                // records its name and the in-use icon is set back to "null".
                hit.collider.gameObject.transform.position = GameObject.Find(slotName).transform.position;
                hit.collider.gameObject.transform.parent = GameObject.Find(slotName).transform;
                ((Slot)GameObject.Find(slotName).GetComponent(typeof(Slot))).Occupy(hit.collider.gameObject.name);
                ((inUseIcon)GameObject.Find("itemIcon").GetComponent(typeof(inUseIcon))).itemInUse = "null";
            }
        }
        // Choosing an item in the bag stores its name as the item in use, shows it on the icon and
        // closes the bag.
        if (hit.collider.gameObject.tag == "Collectible" && this.gameMode == "Inventory")
        {
            this.inUse = hit.collider.gameObject.name;
            print(this.inUse);
            ((inUseIcon)GameObject.Find("itemIcon").GetComponent(typeof(inUseIcon))).itemInUse = this.inUse;
            this.InvAnimOut();
        }
        // A drawer that is already moving ignores the tap; the Drawer component sits on the
        // collider's parent.
        if (hit.collider.gameObject.tag == "Drawer" && !((Drawer)hit.collider.gameObject.transform.parent.GetComponent(typeof(Drawer))).move)
        {
            ((Drawer)hit.collider.gameObject.transform.parent.GetComponent(typeof(Drawer))).resetTime();
            ((Drawer)hit.collider.gameObject.transform.parent.GetComponent(typeof(Drawer))).move = true;
            this.audio.PlayOneShot(drawMove);
        }
        // Opening a document hides the controls, fades in the picture named after the object and
        // sets its text. It then switches to Document mode with a ray length of 1, so the Update
        // branch closes it on the next double tap.
        if (hit.collider.gameObject.tag == "Document" && (this.gameMode == "Main"))
        {
            this.mouseDisable();
            this.audio.PlayOneShot(docOpen);
            ((FadeTexture)GameObject.Find("Fader").GetComponent(typeof(FadeTexture))).setPicture(hit.collider.gameObject.name);
            ((FadeTexture)GameObject.Find("Fader").GetComponent(typeof(FadeTexture))).fadeIn();
            ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).StartCoroutine_Auto(((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).setDocument(hit.collider.gameObject.transform.name));
            ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = false;
            this.gameMode = "Document";
            this.rayLenght = 1;
        }
        // With no item in use, the puzzle just shows its caption; with one, Puzzles.checkPuzzle
        // gets the puzzle name and the item name.
        if (hit.collider.gameObject.tag == "Puzzle" && this.inUse == "null")
        {
            ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).StartCoroutine_Auto(((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).setMessage(hit.collider.gameObject.transform.name));
            ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).enabled = true;
            ((Captions)GameObject.Find("Caption").GetComponent(typeof(Captions))).startTimer();
        }
        if (hit.collider.gameObject.tag == "Puzzle" && this.inUse != "null")
        {
            print("HERE");
            ((Puzzles)GameObject.Find("Caption").GetComponent(typeof(Puzzles))).checkPuzzle(hit.collider.gameObject.name, this.inUse);
        }
        // Movable objects are moved by a Puzzles coroutine keyed on the object's name.
        if (hit.collider.gameObject.tag == "Movable")
        {
            ((Puzzles)GameObject.Find("Caption").GetComponent(typeof(Puzzles))).StartCoroutine_Auto(((Puzzles)GameObject.Find("Caption").GetComponent(typeof(Puzzles))).moveItem(hit.collider.gameObject.name));
            this.audio.PlayOneShot(moveSound);
        }

        // Paper starts the Puzzles flashBackOne coroutine for that object.
        if (hit.collider.gameObject.tag == "Paper")
        {
            ((Puzzles)GameObject.Find("Caption").GetComponent(typeof(Puzzles))).StartCoroutine_Auto(((Puzzles)GameObject.Find("Caption").GetComponent(typeof(Puzzles))).flashBackOne(hit.collider.gameObject.name));
        }
    }

    public virtual void Main()
    {
    }
}
