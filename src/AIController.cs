/*
 * Drives an AI racer through a CharacterController: on the ground it runs along its facing
 * direction, and it jumps when a ray finds a "Jump"-tagged object ahead. In the air it keeps its
 * last heading while gravity pulls it down, and hitting angled surfaces turns it. Each Update
 * moves the body first and then rebuilds race progress. temp is the distance to
 * checkPointTransform, which CheckPoints triggers replace and count. extraDistance adds the first
 * checkPoints entries of RankingSystem's distance array, and distanceTravalled is their sum.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class AIController : MonoBehaviour
{
    public int rank;
    private Vector3 moveVector;
    private Vector3 lastMove;
    public float verticalVelocity;
    private CharacterController controller;
    public GameObject aiDummy;
    public ParticleSystem runEffect;
    public bool superJump;
    public int lapsCount;
    private CharacterAnimations charAnimScript;
    //CheckPoints
    public int checkPoints=0;
    public float distanceTravalled = 0f;
    public float temp;
    public float extraDistance;
    public Transform checkPointTransform;
    public float speed = 8.0f;
    public float jumpFroce = 8.0f;
    public float gravity = 25.0f;
    public float superJumpForce = 16.0f;

    // Start is called before the first frame update
    void Start()
    {
        
        controller = GetComponent<CharacterController>();
        charAnimScript = GetComponent<CharacterAnimations>();
        // Reference point for temp until the first CheckPoints trigger replaces it with a
        // checkpoint's transform.
        checkPointTransform = GameObject.Find("RankingSystem").transform;
    
    }

    // Update is called once per frame
    void Update()
    {
        moveVector = transform.forward;

        if (controller.isGrounded)
        {
            charAnimScript.currentState = CharacterAnimations.AnimationState.Running;
            // superJump is set by touching a SuperForce surface while grounded; it launches on the
            // next grounded frame and is cleared once airborne.
            if (superJump)
            {
                verticalVelocity = superJumpForce;
                
            }

            runEffect.gameObject.SetActive(true);
            // Runs after the super jump, so a Jump-tagged object within 10 units ahead overrides
            // superJumpForce with jumpFroce.
            RayCasting();

        }
        else
        {
            // With gravity 25 at 60 frames per second this subtracts about 0.42 per frame, so a
            // jumpFroce of 8 peaks after about 0.32 seconds.
            verticalVelocity -= gravity * Time.deltaTime;
            // Keeps the previous frame's heading, so rotations made by ChangeDirectionBasedOnJump
            // take effect only after landing.
            moveVector = lastMove;
            superJump = false;
            runEffect.gameObject.SetActive(false);
        }

        // Flattening before Normalize keeps horizontal speed at speed whatever the vertical
        // motion: lastMove (0, 5, 8) becomes (0, 0, 8), then (0, 0, 1), then (0, 0, 8) before y is
        // restored.
        moveVector.y = 0;
        moveVector.Normalize();
        moveVector *= speed;
        moveVector.y = verticalVelocity;

        controller.Move(moveVector * Time.deltaTime);
        lastMove = moveVector;

        // Progress is computed after Move so temp reflects this frame's position.
        DistanceBetweenPlayerandCheckPoint();
        CalculatingExtraDistance();
        CalculatePosition();
    }

    void ChangeDirectionBasedOnJump(ControllerColliderHit hit)
    {
        Vector3 collisionNormal = hit.normal.normalized;
        // Yaw is the normal's x component times 90: a normal of (1, 0, 0) faces 90 degrees, (-1,
        // 0, 0) faces -90, and a normal with no x component resets heading to 0.
        transform.eulerAngles = new Vector3(0, collisionNormal.x, 0) * 90;
    }

    void RayCasting()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, 10))
        {
            Debug.DrawLine(transform.position, hit.point,Color.white );
           

            if (hit.collider.tag.Contains("Jump"))
            {
              
                verticalVelocity = jumpFroce;
                

            }
        }
    }

    void  OnControllerColliderHit(ControllerColliderHit hit) 
    {


        // Jump and Sliding surfaces act only while airborne, SuperForce only while grounded;
        // Contains matches any tag holding the substring.
        if (!controller.isGrounded)
        {
            if (hit.collider.tag.Contains("Jump"))
            {
                verticalVelocity = jumpFroce;
                moveVector = hit.normal;
                ChangeDirectionBasedOnJump(hit);
                charAnimScript.currentState = CharacterAnimations.AnimationState.Jumping;

            }
            else  if (hit.collider.tag.Contains("Sliding"))
            {
                ChangeDirectionBasedOnJump(hit);
            }
        }
        else if (controller.isGrounded)
        {
            if (hit.collider.tag.Contains("SuperForce"))
            {
                superJump = true;
            }
        }
    
    }
    
    public void  DistanceBetweenPlayerandCheckPoint()
    {
        temp = Vector3.Distance(transform.position, checkPointTransform.position);
    }

    void  CalculatingExtraDistance() 
    {
        switch (checkPoints) 
        {
            case 0:
                extraDistance = 0;
                break;
                case 1:
                // Each case sums the first checkPoints entries; with checkPoints 2 and entries 30
                // and 20, extraDistance is 50.
                extraDistance = FindObjectOfType<RankingSystem>().distance[0];
                break;
            case 2:
                extraDistance = FindObjectOfType<RankingSystem>().distance[0] + FindObjectOfType<RankingSystem>().distance[1];
                break;
            case 3:
                extraDistance = FindObjectOfType<RankingSystem>().distance[0] + FindObjectOfType<RankingSystem>().distance[1]
                     + FindObjectOfType<RankingSystem>().distance[2];
                break;
            case 4:
                extraDistance = FindObjectOfType<RankingSystem>().distance[0] + FindObjectOfType<RankingSystem>().distance[1]
                     + FindObjectOfType<RankingSystem>().distance[2] + FindObjectOfType<RankingSystem>().distance[3];
                break;
        }
    }

    void CalculatePosition()
    {
        distanceTravalled = temp + extraDistance;
    }
}
