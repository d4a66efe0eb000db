using UnityEngine;

public class Player2Control : MonoBehaviour {

    private InputCommond _inputCommond;

	// Use this for initialization
	void Awake () {
        // Looked up once; if the component is absent the field stays null and Update ignores all
        // keys.
        _inputCommond = transform.GetComponent<InputCommond>();
	}
	
	// Update is called once per frame
	void Update () {
        if (_inputCommond != null)
        {
            if (Input.GetKeyDown(KeyCode.U))
            {
                _inputCommond.AddInputCommond(CommondType.CrossLeft);
            }

            if (Input.GetKeyDown(KeyCode.I))
            {
                _inputCommond.AddInputCommond(CommondType.CrossRight);
            }

            if (Input.GetKeyDown(KeyCode.O))
            {
                _inputCommond.AddInputCommond(CommondType.HookLeft);
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
                _inputCommond.AddInputCommond(CommondType.HookRight);
            }

            if (Input.GetKeyDown(KeyCode.J))
            {
                _inputCommond.AddInputCommond(CommondType.UpHookLeft);
            }

            if (Input.GetKeyDown(KeyCode.K))
            {
                _inputCommond.AddInputCommond(CommondType.UpHookRight);
            }

            if (Input.GetKeyDown(KeyCode.L))
            {
                _inputCommond.AddInputCommond(CommondType.GuardOpen);
            }
            else if (Input.GetKeyUp(KeyCode.L))
            {
                _inputCommond.AddInputCommond(CommondType.GuardClose);
            }
        }
    }
}
