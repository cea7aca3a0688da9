using UnityEngine;

/// <summary>
/// Switches the camera that looks at the table on while the table is shown.
/// </summary>
public class CameraManager : SingletonSerialize<CameraManager>
{
    public Camera tableCamera;

    public void EnterTableMode()
    {
        tableCamera.gameObject.SetActive(true);
    }

    public void ExitTableMode()
    {
        tableCamera.gameObject.SetActive(false);
    }
}
