/*
 * Finds scene objects by name and calls ButtonClick on every UiButtonInstantiateOnClick under each
 * of them, then can destroy its own GameObject. Awake or Start calls Init, which marks the script
 * initiated and runs Execute when ExecuteOnInit is set. Execute does nothing before Init. With
 * both InitOnAwake and InitOnStart set, the clicks fire twice.
 */
using UnityEngine;

public class FIndGameObjectAndClickButtonsInChildren : MonoBehaviour
{
    #region Inspector variables

    public bool DoLog;

    public bool InitOnAwake = true;
    public bool InitOnStart;

    public bool ExecuteOnInit = true;

    public string[] FindGameObjectsNamed;
    public bool DoDestroyGameObject;
    #endregion
    
    #region Private variables

    bool IsInitiated;
    #endregion
    
    public virtual new void Log(object TheMessage)
    {
        if (DoLog)
        {
            Debug.Log("ScriptName : " + TheMessage);
        }
    }
    public virtual new void Awake()
    {
        Log("Awake");

        if (InitOnAwake == true)
        {
            Init();
        }
    }

    public virtual new void Start()
    {
        Log("Start");

        if (InitOnStart == true)
        {
            Init();
        }
    }

    public virtual new void Init()
    {
        Log("Init");

        IsInitiated = true;

        if (ExecuteOnInit == true)
        {
            Execute();
        }
    }

    public virtual new void Execute()
    {
        if (IsInitiated != true)
        {
            return;
        }
        Log("Execute");

        for(int i = 0; i < FindGameObjectsNamed.Length; i++){

            // GameObject.Find returns only active objects, and a name with no match is skipped.
            // FindGameObjectsNamed must not be null when Execute runs.
            GameObject TheGameObject =  GameObject.Find(FindGameObjectsNamed[i]);

            if(TheGameObject){
                UiButtonInstantiateOnClick[] UiButtonInstantiateOnClickScripts = null;
                UiButtonInstantiateOnClickScripts = TheGameObject.GetComponentsInChildren<UiButtonInstantiateOnClick>();

                foreach(UiButtonInstantiateOnClick Script in UiButtonInstantiateOnClickScripts){
                    Script.ButtonClick();
                }
            }
        }
        if (DoDestroyGameObject)
        {
            // This runs after all clicks, whether or not any object was found.
            Destroy(gameObject);
        }
    }
}
