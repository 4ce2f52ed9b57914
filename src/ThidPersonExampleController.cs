using UnityEngine;
using System;


/// <summary>
/// Drives the player boat: forward and back along the camera's view, turning from two horizontal
/// axes.
/// </summary>
public class ThidPersonExampleController : MonoBehaviour
{
    public float MovementSpeed;
      
        // Reference to the camera transform (is used for camera dependant movement direction).
    private Transform _mainCameraTransform;
        
        // Reference to the character controller component.
    private CharacterController _characterController;
    public int vel;
    // This is the turn speed of the character.
    public float RotationSpeed = 8f;
        
     
            
    private void OnEnable()
    {
            // Look for the camera transform component.
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
                
            // Look for the character controller component.
        _characterController = GetComponent<CharacterController>();
    }

    void Start()
    {
        if (PlayerPrefs.HasKey("vel")){
            // vel is a saved upgrade bonus added once to both speeds; e.g. MovementSpeed 5 and vel
            // 2 gives 7, and RotationSpeed 8 becomes 10.
            vel = PlayerPrefs.GetInt("vel");
        }
        MovementSpeed += vel;
        RotationSpeed += vel;
    }

    /// <summary>
    /// This method is called every frame. Contains code responsible for character control logic. 
    /// </summary>      
    public void Update()
    {
        // Movement and turning freeze while the player is dead.
        if(Player.isdead) return;

        Vector3 movementVector = new Vector3(0, CnControls.CnInputManager.GetAxis("Vertical"));
        Vector3 moveDirection = Vector3.zero;
            
        // The 0.001 squared threshold, about 0.03 of stick travel, skips drift and avoids
        // normalizing a zero vector.
        if (movementVector.sqrMagnitude > 0.001f)
        {
            // The camera's up axis is flattened onto the ground, so this relies on a tilted
            // camera; normalizing makes speed independent of stick depth.
            moveDirection = _mainCameraTransform.TransformDirection(movementVector);
            moveDirection.y = 0.0f;
            moveDirection.Normalize();
            
            _characterController.Move(moveDirection * MovementSpeed * Time.deltaTime);
        }
        
        moveDirection += Physics.gravity;
        // Rotate around y - axis
       transform.Rotate(0, CnControls.CnInputManager.GetAxis("Horizontal") * RotationSpeed * Time.deltaTime, 0);
       // TouchHorizontal turns at a fixed 15 degrees per second and adds to the Horizontal turn.
       transform.Rotate(0, CnControls.CnInputManager.GetAxis("TouchHorizontal") * 15f * Time.deltaTime, 0);
    }

 }
