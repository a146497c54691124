/*
 * Runner that always moves along its facing direction and jumps on a click that is not over UI. It
 * bounces off walls tagged "Jump" or "Sliding", and it also works out a progress distance from the
 * checkpoints it has passed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
public class PlayerController : SingletonMono<PlayerController>
{
    public int rank;
    public float speed = 8f;
    public float jumpFroce = 6f;

    public Vector3 moveVector;
    public Vector3 lastMove;
    public float verticalVelocity;
    public float superJumpForce;
    public float gravity = 25f;
    public CharacterController controller;
    public GameObject playerDummy;

    public ParticleSystem runEffect;

    public bool superJumpEnable;
    public int lapsCount;

    public Transform checkPointTransform;
    GameManager gmScript;
    CharacterAnimations charAnimScript;

    public int checkPoints;
    public float distanceTravalled;
    public float temp;
    public float extraDistance;
    private float maxTime = 2f;
    public bool isCanAddSpeed;
    private float curTime;

    public int num = 1;



    /// <summary>
    /// SingletonMono.Awake must still run so that Instance points to this object.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }


    void Start()
    {
        // The boost timer starts full at two seconds.
        curTime = maxTime;
        controller = GetComponent<CharacterController>();
        gmScript = FindObjectOfType<GameManager>();
        charAnimScript = GetComponent<CharacterAnimations>();
        checkPointTransform = GameObject.Find("RankingSystem").transform;
    }

    void Update()
    {
        moveVector = transform.forward;

        if (controller.isGrounded)
        {
            charAnimScript.currentState = CharacterAnimations.AnimationState.Running;
            runEffect.gameObject.SetActive(true);
            // A small downward velocity keeps the controller pressed against the ground so that
            // isGrounded stays true.
            verticalVelocity = -1f;

            if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
            {
                verticalVelocity = jumpFroce;

                charAnimScript.currentState = CharacterAnimations.AnimationState.Jumping;
            }

            // A super jump set by a "SuperForce" hit replaces any normal jump on the next grounded
            // frame.
            if (superJumpEnable)
            {
                verticalVelocity = superJumpForce;
            }
        }
        else
        {
            runEffect.gameObject.SetActive(false);
            verticalVelocity -= gravity * Time.deltaTime;
            // In the air the previous frame's motion is reused, so steering stops until landing.
            moveVector = lastMove;
            superJumpEnable = false;
        }
        // While boosted, the player moves at twice lastMove for maxTime seconds, and lastMove
        // stays frozen for that time.
        if (isCanAddSpeed)
        {
            
            curTime -= Time.deltaTime;
            if(curTime <= 0)
            {
                isCanAddSpeed = false;
                curTime = maxTime;
            }
            controller.Move(lastMove * 2 * Time.deltaTime);
        }
        else
        {
            // Only the horizontal direction is scaled to speed; the vertical part comes from
            // verticalVelocity.
            moveVector.y = 0;
            moveVector.Normalize();
            moveVector *= speed;
            moveVector.y = verticalVelocity;
            controller.Move(moveVector * Time.deltaTime);
            lastMove = moveVector;
        }


        DistanceBetweenPlayerandCheckPoint();
        CalculatingExtraDistance();
        CalculatePosition();
    }

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (!controller.isGrounded)
        {
            if (hit.collider.tag.Contains("Jump"))
            {
                ChangeDirectionBasedOnJump(hit);

                // A wall jump reverses the motion along the wall normal.
                if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
                {
                    verticalVelocity = jumpFroce;
                    moveVector = hit.normal;

                    charAnimScript.currentState = CharacterAnimations.AnimationState.Jumping;
                }
            }
            else if (hit.collider.tag.Contains("Sliding"))
            {
                ChangeDirectionBasedOnJump(hit);
            }
        }
        else if (controller.isGrounded)
        {
            if (hit.collider.tag.Contains("SuperForce"))
            {
                superJumpEnable = true;
            }
        }
    }

    private void ChangeDirectionBasedOnJump(ControllerColliderHit hit)
    {
        Vector3 collisionNormal = hit.normal.normalized;

        // The yaw is the normal's x component times 90, so a normal of (1,0,0) faces 90° and
        // (-1,0,0) faces -90°.
        transform.eulerAngles = new Vector3(0, collisionNormal.x, 0) * 90f;
    }




    public void DistanceBetweenPlayerandCheckPoint()
    {

        temp = Vector3.Distance(transform.position, checkPointTransform.position);
    }
    void CalculatingExtraDistance()
    {
        // Adds up the lengths of the segments passed so far. For example, with checkPoints 2,
        // distances [10,15] and temp 4, the result is 29. Values above 4 leave extraDistance
        // unchanged.
        switch (checkPoints)
        {
            case 0:
                extraDistance = 0;
                break;
            case 1:
                extraDistance = FindObjectOfType<RankingSystem>().distance[0];
                break;
            case 2:
                extraDistance = FindObjectOfType<RankingSystem>().distance[0] + FindObjectOfType<RankingSystem>().distance[1];
                break;
            case 3:
                extraDistance = FindObjectOfType<RankingSystem>().distance[0] + FindObjectOfType<RankingSystem>().distance[1] + FindObjectOfType<RankingSystem>().distance[2];
                break;
            case 4:
                extraDistance = FindObjectOfType<RankingSystem>().distance[0] + FindObjectOfType<RankingSystem>().distance[1] + FindObjectOfType<RankingSystem>().distance[2] + FindObjectOfType<RankingSystem>().distance[3];
                break;
        }
    }
    void CalculatePosition()
    {
        distanceTravalled = temp + extraDistance;
    }





}
