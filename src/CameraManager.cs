/*
 * Moves, zooms and turns the main camera by driving its parent transform, and keeps its position,
 * yaw and projection in PlayerPrefs between sessions. The lazily built singleton needs Start
 * called before anything else, because Start binds CameraContainer and restores the saved state.
 * Each Update either turns arrow keys and mouse drags into the damped speeds m_smoothX and
 * m_smoothZ, which UpdateCameraPos applies and clamps, or eases toward a follow target set by
 * SetFollowModeTarget. Zooming runs afterwards in both cases. Rotation reads and writes the
 * camera's own local yaw, while panning and zooming move only the container.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraManager
{
    public enum CameraType
    {
        Perspective,
        Orthographic
    };
    public enum RotationState
    {
        Zero,
        Ninty,
        HundredEighty,
        TwoSeventy
    };

    public Transform CameraContainer;
    public float CameraSensitivity;
    /// <summary>
    /// Upper x and z bounds for the container; while it stays all zero, UpdateCameraPos and
    /// UpdateFollowMode skip clamping entirely.
    /// </summary>
    public Vector3 RestrictionVector3 = Vector3.zero;
    /// <summary>
    /// Its negated x and y give the lower x and z bounds of that clamp, so the default (2, 2) lets
    /// the container go down to -2 on both axes.
    /// </summary>
    public Vector2 Offset = new Vector2(2, 2);

    private static CameraManager s_Instance;
    /// <summary>
    /// Built on first access without any Unity hooks, so its owner must call Start and then Update
    /// each frame.
    /// </summary>
    public static CameraManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new CameraManager();
            }
            return s_Instance;
        }
    }

    private const string CAMERA_PREF = "Camera_Setting";
    private const string SAVED_CAMERA_ROT = "SAVED_CAMERA_ROT";
    public const string SAVED_CAMERA_POS = "SAVED_CAMERA_POS";

    const float PERSPECTIVE_HEIGHT = 10.0f;
    const float ORTHOGRAPHIC_SIZE = 4.0f;

    const float ZOOM_IN_LIMIT = 3.0f;
    const float ZOOM_OUT_LIMIT = 18.0f;
    const float ZOOM_STEP = 2;

    const float ORTHO_ZOOM_IN_LIMIT = 2.0f;
    const float ORTHO_ZOOM_OUT_LIMIT = 10.0f;
    const float ORTHO_ZOOM_STEP = 1;

    const float KEY_SPEED = 0.5f;
    const float ZOOM_STEP_TIMER = 0.1f;

		private float m_ZoomTimer;

    /// <summary>
    /// Per-frame pan speeds shared by KeyInput, PanCamera and UpdateCameraPos; m_xVel and m_zVel
    /// are the SmoothDamp velocities carried between frames for them.
    /// </summary>
    private float m_smoothX;
    private float m_smoothZ;

    private float m_xVel;
    private float m_zVel;
    private float m_SmoothingTime;
    private float m_SpeedCap;
    private float m_CamSpeedMod;
    private const float CAM_SPEED_MOD = 50.0f;

    private float m_TargetZoomLevel;
    private float m_TargetSizeLevel;

    private CameraType _CamType;
    public bool Dragging = false;

    public bool FollowModeOn = false;
    private Vector3 m_FollowModeTarget;

    /// <summary>
    /// World point 10 units (PERSPECTIVE_HEIGHT) along the mouse ray, refreshed at the end of every
    /// UpdateCameraPos so PanCamera measures one frame of cursor movement.
    /// </summary>
    public Vector3 LastPosition
    {
        get;
        set;
    }

    public RotationState CurrentRotationState
    {
        get
        {
            // Reads the main camera's local yaw, the value RotateCamera writes, not the
            // container's.
            // The yaw is rounded: read back from the rotation it can be a hair off the step.
            int yaw = Mathf.RoundToInt(Camera.main.transform.localEulerAngles.y);
            if (yaw == 90)
            {
                return RotationState.Ninty;
            }
            else if (yaw == 180)
            {
                return RotationState.HundredEighty;
            }
            else if (yaw == 270)
            {
                return RotationState.TwoSeventy;
            }
            return RotationState.Zero;
        }
    }

    public CameraType CamType
    {
        get
        {
            return _CamType;
        }
        // Perspective only resets the zoom target, and the height then eases there, while
        // orthographic snaps the container height and the size at once. Both cases need
        // CameraContainer and Camera.main, so this must not run before Start.
        set
        {
            _CamType = value;
            switch (_CamType)
            {
                case CameraType.Perspective:
                    Camera.main.orthographic = false;
                    m_TargetZoomLevel = PERSPECTIVE_HEIGHT;
                    PlayerPrefs.SetInt(CAMERA_PREF, 0);
                    break;
                case CameraType.Orthographic:
                    Camera.main.orthographic = true;
                    CameraContainer.position = new Vector3(CameraContainer.position.x, PERSPECTIVE_HEIGHT, CameraContainer.position.z);
                    Camera.main.orthographicSize = ORTHOGRAPHIC_SIZE;
                    m_TargetSizeLevel = ORTHOGRAPHIC_SIZE;
                    PlayerPrefs.SetInt(CAMERA_PREF, 1);
                    break;
            }
        }
    }

		public void ResetCamera()
		{
			// Same fallback position as Start uses with no saved value, written straight away in
			// the "x_y_z" form that Start parses.
			CameraContainer.position = new Vector3(250, 0, 0);
			PlayerPrefs.SetString(SAVED_CAMERA_POS, CameraContainer.position.x + "_" + CameraContainer.position.y + "_" + CameraContainer.position.z);
		}

    public void Start()
    {
        // Everything that moves the camera acts on this parent, so the main camera must have one.
        CameraContainer = Camera.main.transform.parent;

        CameraSensitivity = 0.2f;
        m_SmoothingTime = 0.05f;
        m_SpeedCap = 20.0f;
        m_CamSpeedMod = CAM_SPEED_MOD;

        m_TargetZoomLevel = PERSPECTIVE_HEIGHT;
        m_TargetSizeLevel = ORTHOGRAPHIC_SIZE;

        if (PlayerPrefs.HasKey(SAVED_CAMERA_POS))
        {
            // Expects the "x_y_z" string from SaveLastPosition or ResetCamera; a part that fails
            // TryParse becomes 0.
            string[] outputParmas = PlayerPrefs.GetString(SAVED_CAMERA_POS).Split('_');
            float x;
            float.TryParse(outputParmas[0], out x);
            float y;
            float.TryParse(outputParmas[1], out y);
            float z;
            float.TryParse(outputParmas[2], out z);
            CameraContainer.position = new Vector3(x, y, z);
        }
        else
        {
            CameraContainer.position = new Vector3(250, 0, 0);
        }

        m_ZoomTimer = 0.0f;

        FollowModeOn = false;
        // With no saved key GetFloat yields 0, so a first run starts unrotated.
        RotateCamera(PlayerPrefs.GetFloat(SAVED_CAMERA_ROT));

        if (PlayerPrefs.HasKey(CAMERA_PREF))
        {
            // Any stored value other than 0 restores orthographic.
            CamType = (PlayerPrefs.GetInt(CAMERA_PREF) == 0) ? CameraType.Perspective : CameraType.Orthographic;
        }
        else
        {
            CamType = CameraType.Perspective;
        }
    }

    public void Update()
    {
        // Arrow keys run first and mouse panning second, so a drag held off the UI overwrites the
        // key speeds for that frame.
        if (!FollowModeOn)
        {
            KeyInput();
            PanCamera();
            UpdateCameraPos();
        }
        else
        {
            UpdateFollowMode();
        }

        // Runs in both modes, so the zoom easing continues during follow mode even though scroll
        // and pinch input are ignored there.
        UpdateCameraZoom();
    }

    public void ZoomIn()
    {
        // Both projection targets change whichever type is active, so switching CamType later
        // keeps the zoom already set. The limit check uses the container's current height, not the
        // target: at y = 4 with target 10, 4 - 2 < 3 puts the target at 3.
        m_TargetZoomLevel -= ZOOM_STEP;
        if (CameraContainer.transform.position.y - ZOOM_STEP < ZOOM_IN_LIMIT)
        {
            m_TargetZoomLevel = ZOOM_IN_LIMIT;
        }
        m_TargetSizeLevel -= ORTHO_ZOOM_STEP;
        if (Camera.main.orthographicSize - ORTHO_ZOOM_STEP < ORTHO_ZOOM_IN_LIMIT)
        {
            m_TargetSizeLevel = ORTHO_ZOOM_IN_LIMIT;
        }
		m_ZoomTimer = 0;
    }

    public void ZoomOut()
    {
        // Mirrors ZoomIn: at y = 17, 17 + 2 > 18 puts the target at 18.
        m_TargetZoomLevel += ZOOM_STEP;
        if (CameraContainer.transform.position.y + ZOOM_STEP > ZOOM_OUT_LIMIT)
        {
            m_TargetZoomLevel = ZOOM_OUT_LIMIT;
        }
        m_TargetSizeLevel += ORTHO_ZOOM_STEP;
        if (Camera.main.orthographicSize + ORTHO_ZOOM_STEP > ORTHO_ZOOM_OUT_LIMIT)
        {
            m_TargetSizeLevel = ORTHO_ZOOM_OUT_LIMIT;
        }
		m_ZoomTimer = 0;
    }

    private void UpdateCameraZoom()
    {
        if (!FollowModeOn)
        {
			// The timer keeps growing between inputs, and every zoom step sets it back to 0, so
			// scroll or pinch can take at most one step per 0.1 seconds.
			m_ZoomTimer += Time.deltaTime;
			if (m_ZoomTimer > ZOOM_STEP_TIMER)
			{
				if (Input.GetAxis("Mouse ScrollWheel") > 0f)
				{
					ZoomIn();
				}
				else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
				{
					ZoomOut();
				}

				//Pinch to Zoom
				if (Input.touchCount == 2)
				{
					// Store both touches.
					Touch touchZero = Input.GetTouch(0);
					Touch touchOne = Input.GetTouch(1);

					// Find the position in the previous frame of each touch.
					Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
					Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

					// Find the magnitude of the vector (the distance) between the touches in each frame.
					float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
					float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

					// Find the difference in the distances between each frame.
					float zoomDelta = prevTouchDeltaMag - touchDeltaMag;

					if (zoomDelta < 0f)
					{
						ZoomIn();
					}
					else if (zoomDelta > 0f)
					{
						ZoomOut();
					}
				}
			}
        }
		// ZOOM_STEP_TIMER doubles as the blend factor, and each frame covers part of the remaining
		// gap, so the speed depends on frame rate. Perspective moves 10% of the gap (height 10
		// toward 8 gives 9.8). SmoothStep at 0.1 blends by 3·0.1² − 2·0.1³ = 0.028, so a size of 4
		// eased toward 3 becomes 3.972.
		switch(CamType)
		{
			case CameraType.Perspective:
				CameraContainer.position = Vector3.Lerp(CameraContainer.transform.position, new Vector3(CameraContainer.transform.position.x, m_TargetZoomLevel, CameraContainer.transform.position.z), ZOOM_STEP_TIMER);
				break;
			case CameraType.Orthographic:
		    Camera.main.orthographicSize = Mathf.SmoothStep(Camera.main.orthographicSize, m_TargetSizeLevel, ZOOM_STEP_TIMER);
		    break;
		}
    }

    private void PanCamera()
    {
        // ignore camera panning while pinching.
        if (Input.touchCount == 2)
        {
            // Returns before the decay branch as well, so speeds stay as they were for the whole
            // pinch.
            return;
        }

        Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
						LastPosition = mouseRay.origin + mouseRay.direction * PERSPECTIVE_HEIGHT;
        }

        if (Input.GetMouseButton(0))
        {
            if (!EventSystem.current.IsPointerOverGameObject())
            {
                // SmoothDamp starts from 0 toward fifty times the cursor's per-frame movement, so
                // the result is a damped fraction of that target, carried along by the stored
                // velocity.
                var delta = (mouseRay.origin + mouseRay.direction * PERSPECTIVE_HEIGHT) - LastPosition;
                m_smoothX = Mathf.SmoothDamp(0, delta.x * m_CamSpeedMod, ref m_xVel, m_SmoothingTime);
                m_smoothZ = Mathf.SmoothDamp(0, delta.z * m_CamSpeedMod, ref m_zVel, m_SmoothingTime);

                // Each axis is clamped to ±m_SpeedCap (20).
                m_smoothX = (m_smoothX > m_SpeedCap) ? m_SpeedCap : m_smoothX;
                m_smoothX = (m_smoothX < -m_SpeedCap) ? -m_SpeedCap : m_smoothX;

                m_smoothZ = (m_smoothZ > m_SpeedCap) ? m_SpeedCap : m_smoothZ;
                m_smoothZ = (m_smoothZ < -m_SpeedCap) ? -m_SpeedCap : m_smoothZ;
            }
        }
        else
        {
            // Without a held button the speeds ease back to zero, which is what stops key movement
            // once the arrows are released.
            m_smoothX = Mathf.SmoothDamp(m_smoothX, 0, ref m_xVel, m_SmoothingTime);
            m_smoothZ = Mathf.SmoothDamp(m_smoothZ, 0, ref m_zVel, m_SmoothingTime);
        }
        // Speeds below 0.05 in magnitude count as idle.
        Dragging = new Vector3(m_smoothX, 0, m_smoothZ).magnitude > 0.05f;
    }

    private void KeyInput()
    {
        float xAxis = 0;
        float zAxis = 0;

        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Speeds are subtracted in UpdateCameraPos, so Up makes z grow and Right makes x grow.
            // When both keys of a pair are held, Up and Right win.
            zAxis = -KEY_SPEED;
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            zAxis = KEY_SPEED;
        }
        else
        {
            zAxis = 0;
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            xAxis = -KEY_SPEED;
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            xAxis = KEY_SPEED;
        }
        else
        {
            xAxis = 0;
        }

        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
        {
            // The target speed is 0.5 × 50 = 25, beyond the cap of 20, so held keys settle at the
            // capped speed.
            m_smoothX = Mathf.SmoothDamp(m_smoothX, xAxis * m_CamSpeedMod, ref m_xVel, m_SmoothingTime);
            m_smoothZ = Mathf.SmoothDamp(m_smoothZ, zAxis * m_CamSpeedMod, ref m_zVel, m_SmoothingTime);

            m_smoothX = (m_smoothX > m_SpeedCap) ? m_SpeedCap : m_smoothX;
            m_smoothX = (m_smoothX < -m_SpeedCap) ? -m_SpeedCap : m_smoothX;

            m_smoothZ = (m_smoothZ > m_SpeedCap) ? m_SpeedCap : m_smoothZ;
            m_smoothZ = (m_smoothZ < -m_SpeedCap) ? -m_SpeedCap : m_smoothZ;
        }
    }

    public void UpdateCameraPos()
    {
        // A 5% blend toward pos − speed moves the container 5% of the speed per frame; at the
        // capped 20 that is 1 unit on that axis.
        Vector3 contanerNewPos = new Vector3(CameraContainer.position.x - m_smoothX, CameraContainer.position.y, CameraContainer.position.z - m_smoothZ);
        CameraContainer.position = Vector3.Lerp(CameraContainer.position, contanerNewPos, 0.05f);

        if (RestrictionVector3 != Vector3.zero)
        {
            // The x and z axes are clamped separately to [-Offset, RestrictionVector3].
            if (CameraContainer.position.x > RestrictionVector3.x)
            {
                CameraContainer.position = new Vector3(RestrictionVector3.x, CameraContainer.position.y, CameraContainer.position.z);
            }
            else if (CameraContainer.position.x < -Offset.x)
            {
                CameraContainer.position = new Vector3(-Offset.x, CameraContainer.position.y, CameraContainer.position.z);
            }

            if (CameraContainer.position.z > RestrictionVector3.z)
            {
                CameraContainer.position = new Vector3(CameraContainer.position.x, CameraContainer.position.y, RestrictionVector3.z);
            }
            else if (CameraContainer.position.z < -Offset.y)
            {
                CameraContainer.position = new Vector3(CameraContainer.position.x, CameraContainer.position.y, -Offset.y);
            }
        }
        Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
				LastPosition = mouseRay.origin + mouseRay.direction * PERSPECTIVE_HEIGHT;
    }

    public void SaveLastPosition()
    {
        if (CameraContainer == null)
        {
            return;
        }
        // Skipped when Start has not yet bound the container.
        PlayerPrefs.SetString(SAVED_CAMERA_POS, CameraContainer.position.x + "_" + CameraContainer.position.y + "_" + CameraContainer.position.z);
    }

    public void SetFollowModeTarget(float xTarget, float zTarget, bool isContext = false)
    {
        float xOffset, zOffsetMin, zOffsetMax;
        switch (CurrentRotationState)
        {
            default:
                xOffset = 5;
                zOffsetMin = 2;
                zOffsetMax = 5;
                break;
            case RotationState.Ninty:
                xOffset = 4;
                zOffsetMin = -5;
                zOffsetMax = -5;
                break;
            case RotationState.HundredEighty:
                xOffset = -8;
                zOffsetMin = -5;
                zOffsetMax = -5;
                break;
            case RotationState.TwoSeventy:
                xOffset = -5;
                zOffsetMin = 15;
                zOffsetMax = 15;
                break;
        }
        // The offsets depend on the current yaw, and the height is frozen at the container's
        // current y. Only the Zero state gives different z offsets: with target (20, 30), a
        // context target lands at (15, y, 28) and a highlight target at (15, y, 25).
        var contextTarget = new Vector3(xTarget - xOffset, CameraContainer.position.y, zTarget - zOffsetMin);
        var highlightTarget = new Vector3(xTarget - xOffset, CameraContainer.position.y, zTarget - zOffsetMax);
        m_FollowModeTarget = (isContext) ? contextTarget : highlightTarget;
    }

    private void UpdateFollowMode()
    {
        // A drag off the UI hands control to normal panning until the button is released, after
        // which the camera eases back toward m_FollowModeTarget.
        if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            ArrangePanelUI.Instance.FadeArrangeControls(false);
            PanCamera();
            UpdateCameraPos();
        }
        else
        {
            ArrangePanelUI.Instance.FadeArrangeControls(true);
            // Covers 5% of the remaining gap each frame, then applies the same bounds as
            // UpdateCameraPos.
            CameraContainer.position = Vector3.Lerp(CameraContainer.position, m_FollowModeTarget, 0.05f);

            if (RestrictionVector3 != Vector3.zero)
            {
                if (CameraContainer.position.x > RestrictionVector3.x)
                {
                    CameraContainer.position = new Vector3(RestrictionVector3.x, CameraContainer.position.y, CameraContainer.position.z);
                }
                else if (CameraContainer.position.x < -Offset.x)
                {
                    CameraContainer.position = new Vector3(-Offset.x, CameraContainer.position.y, CameraContainer.position.z);
                }

                if (CameraContainer.position.z > RestrictionVector3.z)
                {
                    CameraContainer.position = new Vector3(CameraContainer.position.x, CameraContainer.position.y, RestrictionVector3.z);
                }
                else if (CameraContainer.position.z < -Offset.y)
                {
                    CameraContainer.position = new Vector3(CameraContainer.position.x, CameraContainer.position.y, -Offset.y);
                }
            }
        }
    }

    public void CenterCamera()
    {
        float centerPoint = InGameManager.Instance.MainGrid.GetColumnsSize();
        // Halves the value from GetColumnsSize and subtracts 6 for both x and z; a value of 40
        // places the container at (14, y, 14).
        CameraContainer.position = new Vector3((centerPoint * 0.5f) - 6, CameraContainer.position.y, (centerPoint * 0.5f) - 6);
    }

    public void SetDefaultZoomLevel()
    {
        // Back to PERSPECTIVE_HEIGHT and ORTHOGRAPHIC_SIZE; only the targets change, and
        // the zoom eases there in UpdateCameraZoom.
        m_TargetZoomLevel = PERSPECTIVE_HEIGHT;
        m_TargetSizeLevel = ORTHOGRAPHIC_SIZE;
    }

    public void StopCameraMovement()
    {
        // The SmoothDamp velocities are left as they are, so the next damped step starts from
        // their current values.
        m_smoothX = 0;
        m_smoothZ = 0;
    }

    public void RotateNextStep()
    {
        // Any yaw that does not round to 90, 180 or 270 reads as Zero, so the next step is 90.
        switch (CurrentRotationState)
        {
            case RotationState.Zero:
                RotateCamera(90);
                break;
            case RotationState.Ninty:
                RotateCamera(180);
                break;
            case RotationState.HundredEighty:
                RotateCamera(270);
                break;
            case RotationState.TwoSeventy:
                RotateCamera(0);
                break;
        }
    }

    public void RotateCamera(float angle)
    {
        // Saves the angle as given, and Start restores it. Only yaw changes, keeping the camera's
        // pitch and roll.
        PlayerPrefs.SetFloat(SAVED_CAMERA_ROT, angle);
        Camera.main.transform.localEulerAngles = new Vector3(Camera.main.transform.localEulerAngles.x, angle, Camera.main.transform.localEulerAngles.z);
    }
}
