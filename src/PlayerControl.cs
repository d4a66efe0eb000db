/*
 * Each frame, reads the first player's keyboard and queues commands on the InputCommond component
 * attached to the same GameObject. Q and W queue crosses, E and R queue hooks, and T and Y queue
 * uppercuts. A, D and S move left, right and behind, and X dodges. Space raises the guard while
 * held, and releasing it queues the matching close.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

    private InputCommond _inputCommond;

    // Use this for initialization
    void Awake()
    {
        // Resolved once in Awake; if the component is missing, Update skips every key.
        _inputCommond = transform.GetComponent<InputCommond>();
    }

    // Update is called once per frame
    void Update()
    {
        if (_inputCommond != null)
        {
            // Each key is tested on its own, so several keys pressed in the same frame queue
            // several commands in the order written here.
            if (Input.GetKeyDown(KeyCode.Q))
            {
                _inputCommond.AddInputCommond(CommondType.CrossLeft);
            }

            if (Input.GetKeyDown(KeyCode.W))
            {
                _inputCommond.AddInputCommond(CommondType.CrossRight);
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                _inputCommond.AddInputCommond(CommondType.MoveBehind);
            }

            if (Input.GetKeyDown(KeyCode.A))
            {
                _inputCommond.AddInputCommond(CommondType.MoveLeft);
            }

            if (Input.GetKeyDown(KeyCode.D))
            {
                _inputCommond.AddInputCommond(CommondType.MoveRight);
            }

            if (Input.GetKeyDown(KeyCode.E))
            {
                _inputCommond.AddInputCommond(CommondType.HookLeft);
            }

            if (Input.GetKeyDown(KeyCode.R))
            {
                _inputCommond.AddInputCommond(CommondType.HookRight);
            }

            if (Input.GetKeyDown(KeyCode.T))
            {
                _inputCommond.AddInputCommond(CommondType.UpHookLeft);
            }

            if (Input.GetKeyDown(KeyCode.Y))
            {
                _inputCommond.AddInputCommond(CommondType.UpHookRight);
            }

            if (Input.GetKeyDown(KeyCode.X))
            {
                _inputCommond.AddInputCommond(CommondType.Dodge);
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                _inputCommond.AddInputCommond(CommondType.GuardOpen);
            }

            // Pairs with the Space press above, so every raised guard gets a close command when
            // the key is let go.
            if (Input.GetKeyUp(KeyCode.Space))
            {
                _inputCommond.AddInputCommond(CommondType.GuardClose);
            }
        }
    }
}
