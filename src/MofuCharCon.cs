/*
 * Turns mouse or first-finger input into player control each frame, but only while grounded,
 * active and not pressing a player button. A press is sorted by raycasts. A press on the MoveCube
 * collider starts a virtual stick at the touch point. Other named 3D colliders call item-box or
 * puzzle-manager actions. Otherwise a 2D raycast may grab a sliding block, recording the grab
 * offset and that block's axis limits. While held, the stick writes a horizontal direction into
 * PlayerController.MoveDir and can trigger a jump, and a grabbed block follows the finger along
 * one axis within its limits. Release hides the stick and drops the block.
 */
using UnityEngine;
using UnityEngine.UI;

public class MofuCharCon : MonoBehaviour
{
    public float speed = 2f;
    public float jumpSpeed = 8f;
    public float gravity = 20f;
    public bool Enemy;
    private bool grounded;
    private Vector3 moveDirection = Vector3.zero;
    private float moveSpeed;
    private Vector3 EnemyTargetDirection = Vector3.zero;
    private bool isStart = true;
    private float HomingTime = 2f;
    private float notHomingTime = 2f;
    private float GuiV;
    private float GuiVN;
    private float GuiH;
    private float GuiHN;
    private float TargettingTime;
    private float isTargettingTime;
    private float InputSpeed = 0.001f;
    public float AndroV;
    public float AndroH;
    public bool isActive = true;
    public bool isMove;
    public float InputR;
    public float InputL;
    public float InputU;
    public float InputD;
    public float PushR;
    public float PullR;
    public float PushL;
    public float PullL;
    public float PushU;
    public float PullU;
    public float PushD;
    public float PullD;
    private bool ButtonR;
    private bool ButtonL;
    private bool ButtonU;
    private bool ButtonD;
    private Vector2 ViewportPoint;
    private Vector2 TouchPoint;
    public GameObject StickImageObj;
    public GameObject StickMoveObj;
    public GameObject CanvasObj;
    public bool isTouchMove;
    public PlayerController Playerlink;
    private FurItemBox LinkFurItemBox;
    public float JumpTimer;
    private Ray ray;
    private RaycastHit hit;
    public bool isTouchMoveObj;
    public GameObject TouchMoveObj;
    private Vector3 TouchPos;
    private Vector3 TouchPosOffSet;
    private float MoveMax;
    private float MoveMin;
    private FurPuzzleManager LinkFurPuzzleManager;
    private FurGameManager LinkFurGameManager;
    public bool isJumpButton;
    public bool isYajirushiJump;

    /// <summary>
    /// Each manager is looked up once, here. If one is missing from the scene, its field stays null
    /// and the first call through it throws.
    /// </summary>
    private void Awake()
    {
        this.LinkFurItemBox = (FindObjectOfType(typeof(FurItemBox)) as FurItemBox);
        this.LinkFurPuzzleManager = (FindObjectOfType(typeof(FurPuzzleManager)) as FurPuzzleManager);
        this.LinkFurGameManager = (FindObjectOfType(typeof(FurGameManager)) as FurGameManager);
    }

    private void Start()
    {
        // All eight push and pull values start at InputSpeed, which is 0.001.
        this.PushR = this.InputSpeed;
        this.PullR = this.InputSpeed;
        this.PushL = this.InputSpeed;
        this.PullL = this.InputSpeed;
        this.PushU = this.InputSpeed;
        this.PullU = this.InputSpeed;
        this.PushD = this.InputSpeed;
        this.PullD = this.InputSpeed;
        this.grounded = true;
    }

    private void Update()
    {
        // While a stick jump is under way, the player's JumpButtonTimer counts down. The flag
        // clears on the first frame the timer is already below zero, and the timer still drops
        // that frame. For example, the timer is set to 1 when the jump starts; after about one
        // second it goes negative, and the next frame clears isYajirushiJump, which allows another
        // stick jump.
        if (this.isYajirushiJump)
        {
            if (this.Playerlink.JumpButtonTimer < 0f)
            {
                this.isYajirushiJump = false;
            }
            this.Playerlink.JumpButtonTimer -= Time.deltaTime;
        }
        // All input handling sits behind this check, including release handling. A press lifted
        // while the player button is held or the object is inactive therefore leaves the stick and
        // drag state unchanged.
        if (this.grounded && !this.Playerlink.isPushButton && this.isActive)
        {
            // The keyboard and gamepad axes are the default values. The stick overwrites them
            // while it is dragged, and either source feeds isMove at the end.
            float vertical = Input.GetAxis("Vertical");
            float horizontal = Input.GetAxis("Horizontal");
            int touchCount = Input.touchCount;
            // touchState codes: 0 means no touch, 1 means began, 2 means ended or cancelled, and 3
            // means held, whether stationary or moved.
            int touchState = 0;
            // Only the first finger is used. A touch the system cancels ends like a lifted one, so
            // it runs the release branch below.
            if (touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                this.TouchPos = touch.position;
                this.ViewportPoint = Camera.main.ScreenToViewportPoint(touch.position);
                if (touch.phase == TouchPhase.Began)
                {
                    touchState = 1;
                }
                else if ((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled))
                {
                    touchState = 2;
                }
                else if ((touch.phase == TouchPhase.Stationary) || (touch.phase == TouchPhase.Moved))
                {
                    touchState = 3;
                }
                this.ray = Camera.main.ScreenPointToRay(touch.position);
            }
            else
            {
                // With no fingers down, the mouse position is sampled every frame, even when no
                // button is pressed.
                this.TouchPos = Input.mousePosition;
                this.ViewportPoint = Camera.main.ScreenToViewportPoint(Input.mousePosition);
                this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            // Mouse events count only when touchCount is 0. This means a frame's press comes from
            // either the mouse or the first finger, never both.
            if ((Input.GetMouseButtonDown(0) && (touchCount == 0)) || (touchState == 1))
            {
                this.isJumpButton = false;
                RaycastHit moveCubeHit;
                // A hit on MoveCube outranks every other collider check. The ray is cast again for
                // the other names only when it isn't MoveCube.
                if ((Physics.Raycast(this.ray, out moveCubeHit) && 
                    (moveCubeHit.collider.gameObject.name == "MoveCube"))) 
                {
                    this.isJumpButton = true;
                }
                if (this.isJumpButton)
                {
                    this.isTouchMove = true;
                    this.TouchPoint = this.ViewportPoint;
                    this.SetStick(true);
                    // The stick background and the knob are both placed at the touch point.
                    // Passing the canvas as the offset object means no offset is subtracted.
                    Vector2 stickPosition = this.WorldObjectScreenPosition(this.TouchPoint, this.CanvasObj, this.CanvasObj);
                    this.StickImageObj.GetComponent<Image>().rectTransform.anchoredPosition = stickPosition;
                    this.StickMoveObj.GetComponent<Image>().rectTransform.anchoredPosition = stickPosition;
                }
                else if (Physics.Raycast(this.ray, out this.hit))
                {
                    if (this.hit.collider.gameObject.name == "DoorCol")
                    {
                        this.LinkFurItemBox.OpenDoorPanel();
                    }
                    else if (this.hit.collider.gameObject.name == "KeyCol")
                    {
                        this.LinkFurItemBox.GetItem(1);
                    }
                    else if (this.hit.collider.gameObject.name == "TobiraCol")
                    {
                        this.LinkFurPuzzleManager.PushPanelOpenButton(0);
                    }
                    else if (this.hit.collider.gameObject.name == "TobiraHintCol")
                    {
                        this.LinkFurPuzzleManager.PushPanelOpenButton(1);
                    }
                    else if (this.hit.collider.gameObject.name == "IchigoCol")
                    {
                        this.LinkFurItemBox.GetItem(2);
                    }
                    else if (this.hit.collider.gameObject.name == "RollCol")
                    {
                        this.LinkFurItemBox.GetItem(3);
                    }
                    else if (this.hit.collider.gameObject.name == "NyoroCol")
                    {
                        this.LinkFurItemBox.GetItem(4);
                    }
                    else if (this.hit.collider.gameObject.name == "OkashiDoorCol")
                    {
                        this.LinkFurPuzzleManager.PushPanelOpenButton(2);
                    }
                    else if (this.hit.collider.gameObject.name == "IwaCol")
                    {
                        this.LinkFurItemBox.BreakIwa();
                    }
                    else if (this.hit.collider.gameObject.name == "TuruCol")
                    {
                        this.LinkFurItemBox.GetItem(5);
                    }
                    else if (this.hit.collider.gameObject.name == "NewDoorCol")
                    {
                        this.LinkFurPuzzleManager.PushPanelOpenButton(3);
                    }
                    else if (this.hit.collider.gameObject.name == "NewFudaCol")
                    {
                        this.LinkFurPuzzleManager.PushPanelOpenButton(4);
                    }
                }
                else
                {
                    // Reached only when the 3D ray hit nothing at all. The 2D ray starts at the
                    // camera ray's origin and follows its direction. TouchMoveObj is cleared
                    // first, so a miss leaves no block selected.
                    RaycastHit2D hitd = Physics2D.Raycast(ray.origin, ray.direction);
                    TouchMoveObj = null;
                    if (hitd.collider)
                    {
                        if (hitd.collider.name == "Move" ||
                            hitd.collider.name == "Move (1)" ||
                            hitd.collider.name == "Move (2)" ||
                            hitd.collider.name == "Move (3)" ||
                            hitd.collider.name == "Move (4)" ||
                            hitd.collider.name == "Move (5)" ||
                            hitd.collider.name == "Move (6)" ||
                            hitd.collider.name == "Move (7)" ||
                            hitd.collider.name == "Move (8)" ||
                            hitd.collider.name == "Move (9)" ||
                            hitd.collider.name == "Move (10)" ||
                            hitd.collider.name == "TateMove" ||
                            hitd.collider.name == "TateMove (1)" ||
                            hitd.collider.name == "Move (11)" ||
                            hitd.collider.name == "Move (12)")
                        {
                            isTouchMoveObj = true;
                            TouchMoveObj = hitd.collider.gameObject;
                            Vector3 touchWorld = Camera.main.ScreenToWorldPoint(TouchPos);
                            // The offset between the touch point and the block's position, with z
                            // zeroed, keeps the block from snapping its centre to the finger. For
                            // example, with the finger at x 2.3 and the block at 2.0, the offset
                            // is 0.3; if the finger later moves to 3.0, the block goes to 2.7.
                            TouchPosOffSet = touchWorld - TouchMoveObj.transform.position;
                            TouchPosOffSet.z = 0f;
                            // The limits depend on the block's name. TateMove blocks are clamped
                            // on y and all others on x. For example, Move (1) to Move (4) stay
                            // between -12 and -1.5.
                            if (hitd.collider.name == "Move")
                            {
                                MoveMax = 1f;
                                MoveMin = -1.5f;
                            }
                            else if (hitd.collider.name == "Move (1)" ||
                                hitd.collider.name == "Move (2)" ||
                                hitd.collider.name == "Move (3)" ||
                                hitd.collider.name == "Move (4)")
                            {
                                MoveMax = -1.5f;
                                MoveMin = -12f;
                            }
                            else if (hitd.collider.name == "Move (5)")
                            {
                                MoveMax = 3f;
                                MoveMin = -3f;
                            }
                            else if (hitd.collider.name == "Move (6)" ||
                                hitd.collider.name == "Move (7)")
                            {
                                MoveMax = 21.2f;
                                MoveMin = 13.5f;
                            }
                            else if (hitd.collider.name == "Move (8)")
                            {
                                MoveMax = 0.3f;
                                MoveMin = -11.5f;
                            }
                            else if (hitd.collider.name == "Move (9)" ||
                                hitd.collider.name == "Move (10)")
                            {
                                MoveMax = 9f;
                                MoveMin = -0.7f;
                            }
                            else if (hitd.collider.name == "Move (11)" ||
                                hitd.collider.name == "Move (12)")
                            {
                                MoveMax = 19.5f;
                                MoveMin = 3.5f;
                            }
                            else if (hitd.collider.name == "TateMove")
                            {
                                MoveMax = -1.330f;
                                MoveMin = -5.8f;
                            }
                            else if (hitd.collider.name == "TateMove (1)")
                            {
                                MoveMax = -0.5f;
                                MoveMin = -6.7f;
                            }
                        }
                    }
                }
            }
            // A mouse-up, or a touch that ended or was cancelled, hides the stick, drops any block
            // and clears the stick-jump flag.
            if ((Input.GetMouseButtonUp(0) && (touchCount == 0)) || (touchState == 2))
            {
                this.isTouchMove = false;
                this.SetStick(false);
                this.isTouchMoveObj = false;
                this.isYajirushiJump = false;
            }
            if ((Input.GetMouseButton(0) && (touchCount == 0)) || (touchState == 3))
            {
                if (this.isTouchMove)
                {
                    // Passing StickImage as the offset makes the knob position relative to where
                    // the finger first landed, not to the canvas centre.
                    this.StickMoveObj.GetComponent<Image>().rectTransform.anchoredPosition = this.WorldObjectScreenPosition(this.ViewportPoint, this.CanvasObj, this.StickImageObj);
                    // The radius is half the stick image's width. Dividing the knob's local
                    // position by it gives a vector whose length 1 is the rim. For example, with a
                    // width of 200 the radius is 100, so a knob at (60, 80) gives (0.6, 0.8),
                    // length exactly 1. A knob at (150, 0) gives (1.5, 0), which is normalized to
                    // (1, 0), and the knob is pulled back to (100, 0).
                    float x = this.StickImageObj.GetComponent<Image>().rectTransform.sizeDelta.x * 0.5f;
                    Vector2 stickVector = this.StickMoveObj.GetComponent<Image>().rectTransform.localPosition / x;
                    float magnitude = stickVector.magnitude;
                    if (magnitude >= 1f)
                    {
                        stickVector = stickVector.normalized;
                        this.StickMoveObj.GetComponent<Image>().rectTransform.localPosition = stickVector * x;
                    }
                    vertical = stickVector.y;
                    horizontal = stickVector.x;
                    float angle = Mathf.Atan2(stickVector.y, stickVector.x);
                    // Converts radians to degrees so the knob image points along the stick.
                    angle *= Mathf.Rad2Deg;
                    Vector3 eulerAngles = this.StickMoveObj.GetComponent<Image>().rectTransform.eulerAngles;
                    eulerAngles.z = angle;
                    this.StickMoveObj.GetComponent<Image>().rectTransform.eulerAngles = eulerAngles;
                    // Only the horizontal part drives movement. The vertical part is used just for
                    // the jump test.
                    this.Playerlink.MoveDir = horizontal;
                    // Pushing the stick more than halfway up starts one jump, but only when the
                    // player is grounded and neither a button jump nor a stick jump is active.
                    // isYajirushiJump blocks repeats until the timer runs out or the press is
                    // released.
                    if ((((vertical > 0.5f) && 
                        (!this.Playerlink.isButtonJump) && 
                        (this.Playerlink.isGrounded))&& 
                        (!this.isYajirushiJump)))
                    {
                        this.Playerlink.isButtonJump = true;
                        this.isYajirushiJump = true;
                        // The countdown for this timer is run by the isYajirushiJump check at the
                        // top of Update.
                        this.Playerlink.JumpButtonTimer = 1f;
                    }
                }
                else
                {
                    // A press held without an active stick leaves the player standing still. The
                    // same happens when nothing is pressed.
                    this.Playerlink.MoveDir = 0f;
                }
            }
            else
            {
                this.Playerlink.MoveDir = 0f;
            }
            if ((Input.GetMouseButton(0) && (touchCount == 0)) || (touchState == 3))
            {
                if (this.isTouchMoveObj)
                {
                    // The block's target is the finger's world point minus the grab offset,
                    // applied on one axis and then clamped to the range from MoveMin to MoveMax.
                    // For example, for Move (5), a target x of 4 is first applied and then clamped
                    // to 3.
                    Vector3 touchWorld = Camera.main.ScreenToWorldPoint(this.TouchPos);
                    touchWorld.z = 0f;
                    Vector3 blockPos = touchWorld - this.TouchPosOffSet;
                    Vector3 tp = this.TouchMoveObj.transform.position;
                    if ((this.TouchMoveObj.name == "TateMove") ||
                        (this.TouchMoveObj.name == "TateMove (1)"))
                    {
                        tp.y = blockPos.y;
                        this.TouchMoveObj.transform.position = tp;
                        Vector3 tp2 = this.TouchMoveObj.transform.position;
                        if (this.TouchMoveObj.transform.position.y < this.MoveMin)
                        {
                            tp2.y = this.MoveMin;
                            this.TouchMoveObj.transform.position = tp2;
                        }
                        else if (this.TouchMoveObj.transform.position.y > this.MoveMax)
                        {
                            tp2.y = this.MoveMax;
                            this.TouchMoveObj.transform.position = tp2;
                        }
                    }
                    else
                    {
                        tp.x = blockPos.x;
                        this.TouchMoveObj.transform.position = tp;
                        Vector3 tp2 = this.TouchMoveObj.transform.position;
                        if (this.TouchMoveObj.transform.position.x < this.MoveMin)
                        {
                            tp2.x = this.MoveMin;
                            this.TouchMoveObj.transform.position = tp2;
                        }
                        else if (this.TouchMoveObj.transform.position.x > this.MoveMax)
                        {
                            tp2.x = this.MoveMax;
                            this.TouchMoveObj.transform.position = tp2;
                        }
                    }
                }
            }
            // isMove is true whenever either axis value is non-zero, whether it comes from the
            // keyboard axes or from the stick.
            if ((Mathf.Abs(vertical) + Mathf.Abs(horizontal)) == 0f)
            {
                this.isMove = false;
            }
            else
            {
                this.isMove = true;
            }
        }
    }

    /// <summary>
    /// Converts a viewport point in 0 to 1 into canvas units centred on the canvas middle: it
    /// scales by the canvas size, then subtracts half the size. When the offset object is named
    /// StickImage, the touch-down point, converted the same way, is also subtracted. For example,
    /// on an 800 by 600 canvas, vp (0.75, 0.5) gives (200, 0); with TouchPoint (0.5, 0.5) the
    /// offset is (0, 0), so the result stays (200, 0).
    /// </summary>
    private Vector2 WorldObjectScreenPosition(Vector2 vp, GameObject ro, GameObject offset)
    {
        RectTransform canvasRect = ro.GetComponent<RectTransform>();
        Vector2 offsetPosition = Vector2.zero;
        if (offset.name == "StickImage")
        {
            offsetPosition.x = (this.TouchPoint.x * canvasRect.sizeDelta.x) - (canvasRect.sizeDelta.x * 0.5f);
            offsetPosition.y = (this.TouchPoint.y * canvasRect.sizeDelta.y) - (canvasRect.sizeDelta.y * 0.5f);
        }
        Vector2 position = Vector2.zero;
        position.x = ((vp.x * canvasRect.sizeDelta.x) - (canvasRect.sizeDelta.x * 0.5f)) - offsetPosition.x;
        position.y = ((vp.y * canvasRect.sizeDelta.y) - (canvasRect.sizeDelta.y * 0.5f)) - offsetPosition.y;
        return position;
    }

    public float GetSpeed()
    {
        return this.moveSpeed;
    }

    public Vector3 GetMoveDirection()
    {
        return this.moveDirection;
    }

    /// <summary>
    /// Shows or hides the stick background and the knob together.
    /// </summary>
    public void SetStick(bool b)
    {
        this.StickImageObj.SetActive(b);
        this.StickMoveObj.SetActive(b);
    }

    public void SetChangeMoveSprite(int a)
    {
    }
}
