using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This class controls the Simulation fly-around movement.
    /// </summary>
    ///
    internal class SimulatorController : MonoBehaviour
    {
        #region PRIVATE_CONSTANTS

        // 90 degrees per second to turn the yaw axis
        private const float HORIZONTAL_TURN_SPEED = 90f;

        // 90 degrees per second to turn the pitch axis
        private const float VERTICAL_TURN_SPEED = 90f;

        // This is what the speed will be multiplied by when running
        private const float RUNNING_SPEED_MULTIPLIER = 2f;

        /// <summary>
        /// Mouse movement is measured as a fraction of the screen, so this scales it up. Example:
        /// at 60 fps (deltaTime about 0.0167), a 1% screen-width move in one frame turns 90 * 100 *
        /// 0.0167 * 0.01, or about 1.5 degrees.
        /// </summary>
        private const float TURN_SPEED_MULTIPLIER = 100f;

        // Rotational Constants for camera asset
        private const float MAX_HEAD_TILT_UP = 89f;
        /// <summary>
        /// Pitch stops short of 90 degrees. At exactly ±90 the forward vector is vertical, and
        /// flattening it in DoSimulatorPositionChange would leave nothing to move along.
        /// </summary>
        private const float MAX_HEAD_TILT_DOWN = 89f;

        #endregion // PRIVATE_CONSTANTS

        #region PRIVATE_MEMBERS

        /// <summary>
        /// These stay KeyCode.None until SetupValues reads them from the editor prefs. Until then
        /// no movement key ever registers.
        /// </summary>
        private KeyCode mMoveForward;
        private KeyCode mMoveBackwards;
        private KeyCode mMoveRight;
        private KeyCode mMoveLeft;
        private KeyCode mMoveUpwards;
        private KeyCode mMoveDownwards;
        private KeyCode mRunning;
        private Vector3 mMoveDirection;
        private Vector3 mPreviousMouseInput;
        private float mExYawAngle;
        private float mExPitchAngle;
        // Determine if button has already been toggled once.
        private bool mRunHasBeenToggled;
        /// <summary>
        /// This is 1 for normal speed. It is RUNNING_SPEED_MULTIPLIER only between the run key's
        /// press and release.
        /// </summary>
        private float mCurrentRunSpeed = 1f;

        #endregion // PRIVATE_MEMBERS

        #region INPUT_DEFINITION

        // The default speed it takes to fly around using the y and x axis in Unity.
        [CustomName("Move speed")]
        public float mMoveSpeed;

        #endregion //INPUT_DEFINITION

        /// <summary>
        /// Must run before the controller is used. It loads the key bindings and speed, enables the
        /// component, and seeds the angles from the current rotation.
        /// </summary>
        internal void SetupValues()
        {
            // Set values within Simulation Controller Script on same GameObject
            mMoveForward = (KeyCode)PlayModeEditorUtility.Instance.GetEditorPrefsInt("Vuforia Move Forward Button");
            mMoveBackwards = (KeyCode)PlayModeEditorUtility.Instance.GetEditorPrefsInt("Vuforia Move Backwards Button");
            mMoveRight = (KeyCode)PlayModeEditorUtility.Instance.GetEditorPrefsInt("Vuforia Move Right Button");
            mMoveLeft = (KeyCode)PlayModeEditorUtility.Instance.GetEditorPrefsInt("Vuforia Move Left Button");
            mMoveUpwards = (KeyCode)PlayModeEditorUtility.Instance.GetEditorPrefsInt("Vuforia Move Upwards Button");
            mMoveDownwards = (KeyCode)PlayModeEditorUtility.Instance.GetEditorPrefsInt("Vuforia Move Downwards Button");
            mRunning = (KeyCode)PlayModeEditorUtility.Instance.GetEditorPrefsInt("Vuforia Accelerated Moving Button");
            mMoveSpeed = PlayModeEditorUtility.Instance.GetEditorPrefsFloat("Vuforia Simulation Movement Speed");

            // Enabling the component starts the Update loop.
            enabled = true;

            // Use character's current orientation to setup eucler DOF angles
            mExPitchAngle = transform.rotation.eulerAngles.x;
            // Euler angles come in [0, 360): an upward tilt is just below 360, so turn it into a negative pitch first
            if (mExPitchAngle > 180f)
            {
                mExPitchAngle -= 360f;
            }
            // Example: eulerAngles.x of 350 becomes -10, which is 10 degrees up. The clamp then
            // keeps pitch in [-89, 89].
            mExPitchAngle = Mathf.Clamp(mExPitchAngle, -MAX_HEAD_TILT_UP, MAX_HEAD_TILT_DOWN);
            // Yaw is never wrapped or clamped. AngleAxis accepts any angle.
            mExYawAngle = transform.rotation.eulerAngles.y;
        }

        private void Update()
        {
            // Position moves first, using last frame's orientation. A turn made this frame affects
            // movement from the next frame.
            DoSimulatorPositionChange();
            DoSimulatorRotationChange();
        }

        /// <summary>
        /// Handles all the functionality for changing the Vuforia Simulator position based on input
        /// </summary>
        private void DoSimulatorPositionChange()
        {
            // Rebuilt from zero each frame. With no keys held the vector stays zero and Normalize
            // leaves it zero.
            mMoveDirection = Vector3.zero;
            // Loops through each given key in the "Move to" 'virtual' menu. This is to help remedy scenerios where both
            // directional switching would result in a no-move input.
            MovementInput(ref mMoveDirection, mMoveForward, transform.forward);
            // Opposite keys add opposite vectors, so holding both cancels out.
            MovementInput(ref mMoveDirection, mMoveBackwards, transform.forward * -1f);
            MovementInput(ref mMoveDirection, mMoveRight, transform.right);
            MovementInput(ref mMoveDirection, mMoveLeft, transform.right * -1f);

            // Removes Upwards and Downwards from forward vectors, ensuring it stays on same plane. We may or may not use
            // these values for accelerating movement speeds.
            mMoveDirection.y = 0f;

            // This should be called after making changes to the mMoveDirection y-axis, so
            // fly movement is normalized.
            mMoveDirection.Normalize();

            // After normalizing, continue adding move applied values per keystroke.
            MovementInput(ref mMoveDirection, mMoveUpwards, Vector3.up);
            // Up and down are added after normalizing, so they keep full strength on top of the
            // horizontal unit vector. Forward plus up has a length of about 1.41.
            MovementInput(ref mMoveDirection, mMoveDownwards, Vector3.up * -1f);


            // Determines if accelerated movement is enabled
            CheckRunInputKey();

            // Addition to increase opportunity for a faster movement speed if the run keystroke is held.
            transform.position += mMoveDirection * (mMoveSpeed * Time.deltaTime * mCurrentRunSpeed);
        }

        /// <summary>
        /// Handles all the functionality for changing the Vuforia Simulator rotation based on input
        /// </summary>
        private void DoSimulatorRotationChange()
        {
            // Turning only happens while the right mouse button is held.
            if (Input.GetMouseButton(1))
            {
                if (Input.GetMouseButtonDown(1))
                {
                    // On the press frame, the reference point is reset. Without this, the mouse
                    // travel since the last drag would be applied as one jump.
                    mPreviousMouseInput = Input.mousePosition;
                }
                DoTurn();
            }

            // Applies rotation values to Object
            transform.rotation = Quaternion.AngleAxis(mExYawAngle, Vector3.up) * Quaternion.AngleAxis(mExPitchAngle, Vector3.right);
        }

        /// <summary>
        /// Controls turn function using euler angle values and camera rotational limits.
        /// </summary>
        private void DoTurn()
        {
            // Check the delta of prev turn to current frame. Used to allow turning behaviour feel consistent.
            var mouseMove = new Vector3((Input.mousePosition.x - mPreviousMouseInput.x) / Screen.width, (Input.mousePosition.y - mPreviousMouseInput.y) / Screen.height, 0);

            // Apply this value to yaw and pitch angles. We are reducing turning speed (90f) from a full 180, 
            // and multiplying it by 100 units.
            mExYawAngle += (HORIZONTAL_TURN_SPEED * TURN_SPEED_MULTIPLIER) * Time.deltaTime * mouseMove.x;
            // Negated because screen y grows upward while positive pitch tilts the view down.
            // Moving the mouse up looks up.
            mExPitchAngle += -(VERTICAL_TURN_SPEED * TURN_SPEED_MULTIPLIER) * Time.deltaTime * mouseMove.y;

            // Applying limits to the TiltX, as this is used for the rotational UP/DOWN movement.
            mExPitchAngle = Mathf.Clamp(mExPitchAngle, -MAX_HEAD_TILT_UP, MAX_HEAD_TILT_DOWN);

            // Set previous mouse input to current mouse input
            mPreviousMouseInput = Input.mousePosition;

        }

        /// <summary>
        /// Called when Simulation GameObject is moved, checks if any/multiple inputs have been applied
        /// </summary>
        private void MovementInput(ref Vector3 directionVector, KeyCode inputKey, Vector3 additiveVector)
        {
            // Check for input
            if (Input.GetKey(inputKey))
            {
                // Add a single move direction applied
                directionVector += additiveVector;
            }
        }

        /// <summary>
        /// Running is tied to the key's press and release edges, not polled each frame.
        /// </summary>
        private void CheckRunInputKey()
        {
            // Check Run buttons press state or if done toggling
            if (Input.GetKeyDown(mRunning))
            {
                mCurrentRunSpeed = RUNNING_SPEED_MULTIPLIER;
            }

            if (Input.GetKeyUp(mRunning))
            {
                mCurrentRunSpeed = 1f;
            }
        }
    }
}
