using UnityEngine;

[System.Serializable]
public class OpPlaySound : MonoBehaviour {
	public bool StartAnimationOnAwake = false;
	public string[] TriggerIds;
	public SoundFormat TheSoundFormat;
	private Sound TheSound;
	public int PlaySoundAfterFrame = 0;
	/// <summary>
	/// -1 idle, 0 and up counting steps since the trigger, -2 after playing, which the increment
	/// turns back into idle so it can retrigger.
	/// </summary>
	private int FrameNumber = -1;
	public bool DestroyComponentOnFinish = false;
	public bool DestroyGameObjectOnFinish = false;
	
	public virtual void Awake() {
		//on start animation
		FrameNumber = (StartAnimationOnAwake == true) ? 0 : -1;
	}

	//starts playing when a matching trigger id is received
	public  virtual void  TriggerIdFromSendMessage ( string  RecivedTriggerId  ){
		for(int i = 0; i < TriggerIds.Length; i++) {
			if (RecivedTriggerId == TriggerIds[i]) {
				// A trigger during the countdown restarts it.
				FrameNumber = 0;
			}
		}
	}
	
	//called at start of scene
	public virtual void Start() {
		//take the sound from the sound handler by name
		if (TheSoundFormat.UseSoundHandeler == true) {
			// Needs OpSoundHandler's Awake to have run; the last sound with the name wins.
			for(int i = 0; i < OpSoundGlobalVariables.SoundHandlerScript.Sounds.Length; i++) {
				if (OpSoundGlobalVariables.SoundHandlerScript.Sounds[i].TheName == TheSoundFormat.TheName) {
					TheSoundFormat.Sound = OpSoundGlobalVariables.SoundHandlerScript.Sounds[i];
				}
			}
		}
		
		TheSound = TheSoundFormat.Sound;
		StepFrame();
	}
	
	/// <summary>
	/// Counts physics steps, not rendered frames.
	/// </summary>
	public virtual void FixedUpdate() {
		StepFrame();
	}
	
	//skip x frames after trigger, then play sound and destroy component or gameobject if activated
	public virtual void StepFrame() {
		if (FrameNumber == -1) {
			return;
		}
		
		// PlaySoundAfterFrame 2 plays on the third step after the trigger.
		if (FrameNumber >= PlaySoundAfterFrame) {
			PlaySound();
			
			if (DestroyComponentOnFinish == true) {
				Destroy(this);
			}
			if (DestroyGameObjectOnFinish == true) {
				Destroy(gameObject);
			}
			
			FrameNumber = -2;
		}
		
		FrameNumber++;
	}
	
	public virtual void PlaySound() {
		OpSoundGlobalVariables.SoundPlayerScript.PlaySound(TheSound, transform.position, 1f);
	}
}
