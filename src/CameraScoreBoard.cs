/*
 * The camera that looks at the score board. PlayInterlude covers the switch from the battle camera
 * with the curtain and shows the score board once it is through; BattleContinue hides the board
 * and gives the view back to the battle camera.
 */
using UnityEngine;

public class CameraScoreBoard : MonoBehaviour
{
    public Camera CameraBattle;

    private Camera _camera;

    private void Awake()
    {
        _camera = transform.GetComponent<Camera>();
        _camera.enabled = false;
    }

    public void PlayInterlude()
    {
        CurtainDialog.Instance.PlayCompleteInterlude(() => SwitchCamera(true), ScoreBoardDialog.Instance.PlayDialogShow);
    }

    public void BattleContinue()
    {
        ScoreBoardDialog.Instance.Hide();
        SwitchCamera(false);
    }

    private void SwitchCamera(bool isScoreBoard)
    {
        _camera.enabled = isScoreBoard;
        CameraBattle.enabled = !isScoreBoard;
    }
}
