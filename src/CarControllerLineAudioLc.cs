/*
 * Plays a car's sounds, driven by the sibling CarControllerLineLc. Start loads clips from
 * Resources, adds four dedicated AudioSources at game.Volume and starts the looping engine. Each
 * frame, Update either silences everything while the controller is paused or time scale is zero,
 * or keeps the engine playing, retunes its pitch from gear and speed, and toggles the fuel
 * speed-up loop. Looping effects each own a source guarded by isPlaying, while one-shot clips
 * share a pool of reusable sources.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarControllerLineAudioLc : MonoBehaviour
{
	private CarControllerLineLc carController;

	public float pitchMultiplier = 1f;

	public AudioClip engineClip;

	private AudioClip gearShiftClip;

	public float pitchMin = 1f;

	public float pitchMax = 2f;

	public float accPitch = 0.2f;

	private AudioClip mocaClip;

	private AudioClip brakeClip;

	private AudioClip crashClip;

	private AudioClip fuelSpeedUpClip;

	private AudioSource audioSource;

	private AudioSource mocaSource;

	private AudioSource brakeSource;

	public bool isSound = true;

	private AudioSource fuelSpeedUpSource;

	private AudioClip carHorn0Clip;

	private AudioClip carHorn1Clip;

	private float curAccPitch;

	private GamesLc game;

	private float m_GearFactor;

	private float revs;

	/// <summary>
	/// Pool for one-shot clips; entries are added on demand and never removed, so it grows to the
	/// largest number of one-shots that overlapped.
	/// </summary>
	private List<AudioSource> asList = new List<AudioSource>();

	private void Start()
	{
		game = GameMgrLc.Instance().game;
		gearShiftClip = Resources.Load("Audio/GearShift") as AudioClip;
		brakeClip = Resources.Load("Audio/Skid") as AudioClip;
		crashClip = Resources.Load("Audio/Crash") as AudioClip;
		fuelSpeedUpClip = Resources.Load("Audio/FuelSpeedUp") as AudioClip;
		carController = GetComponent<CarControllerLineLc>();
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.volume = game.Volume;
		mocaSource = gameObject.AddComponent<AudioSource>();
		mocaSource.volume = game.Volume;
		brakeSource = gameObject.AddComponent<AudioSource>();
		brakeSource.volume = game.Volume;
		fuelSpeedUpSource = gameObject.AddComponent<AudioSource>();
		fuelSpeedUpSource.volume = game.Volume;
		fuelSpeedUpSource.clip = fuelSpeedUpClip;
		PlayEngineAudio();
	}

	public void PlayGearShift()
	{
		PlayAudio(gearShiftClip, game.Volume);
	}

	public void PlayBrake()
	{
		// The isPlaying guard lets callers request the skid every frame without restarting the
		// loop.
		if (!brakeSource.isPlaying)
		{
			brakeSource.loop = true;
			brakeSource.clip = brakeClip;
			brakeSource.Play();
		}
	}

	public void StopBrake()
	{
		if (brakeSource.isPlaying)
		{
			brakeSource.loop = false;
			brakeSource.Stop();
		}
	}

	public void PlayMoca()
	{
		if (!mocaSource.isPlaying)
		{
			// Loaded on first use and cached, unlike the clips loaded in Start.
			if (mocaClip == null)
			{
				mocaClip = Resources.Load("Audio/Moca") as AudioClip;
			}
			mocaSource.loop = true;
			mocaSource.clip = mocaClip;
			mocaSource.Play();
		}
	}

	public void StopMoca()
	{
		mocaSource.loop = false;
		mocaSource.Stop();
	}

	public void PlayCrash()
	{
		PlayAudio(crashClip, game.Volume);
	}

	public void PlayFuelSpeedUpAudio()
	{
		if (!fuelSpeedUpSource.isPlaying)
		{
			fuelSpeedUpSource.Play();
		}
	}

	public void StopFuelSpeedUpAudio()
	{
		if (fuelSpeedUpSource.isPlaying)
		{
			fuelSpeedUpSource.Stop();
		}
	}

	public void PlayCarHorn0ClipAudio()
	{
		if (carHorn0Clip == null)
		{
			carHorn0Clip = Resources.Load("Audio/CarHorn0") as AudioClip;
		}
		PlayAudio(carHorn0Clip, game.Volume);
	}

	public void PlayCarHorn1ClipAudio()
	{
		if (carHorn1Clip == null)
		{
			carHorn1Clip = Resources.Load("Audio/CarHorn1") as AudioClip;
		}
		PlayAudio(carHorn1Clip, game.Volume);
	}

	public void PlayEngineAudio()
	{
		audioSource.playOnAwake = false;
		audioSource.clip = engineClip;
		audioSource.loop = true;
		audioSource.Play();
	}

	public void StopEngineAudio()
	{
		audioSource.Stop();
	}

	private void Update()
	{
		// Sources are stopped, not paused. When play resumes, only the engine restarts below;
		// brake and moca stay silent until their Play method is called again.
		if (carController.isPaused || Time.timeScale == 0f)
		{
			if (audioSource.isPlaying)
			{
				audioSource.Stop();
			}
			if (mocaSource.isPlaying)
			{
				mocaSource.Stop();
			}
			if (brakeSource.isPlaying)
			{
				brakeSource.Stop();
			}
			if (fuelSpeedUpSource.isPlaying)
			{
				fuelSpeedUpSource.Stop();
			}
			StopAudios();
		}
		else
		{
			if (!audioSource.isPlaying)
			{
				audioSource.Play();
			}
			UpdateEngineAudio();
			// The speed-up loop plays only while fuel input is positive and the speed-up timer is
			// still running.
			if (carController.fuelInput > 0f && carController.fuelSpeedUpAccTime > 0f)
			{
				PlayFuelSpeedUpAudio();
			}
			else
			{
				StopFuelSpeedUpAudio();
			}
		}
	}

	private void UpdateEngineAudio()
	{
		CalculateRevs();
		// Revs of 0 give pitchMin and 1 gives pitchMax; Min caps any overshoot.
		float pitch = ULerp(pitchMin, pitchMax, revs);
		pitch = Mathf.Min(pitchMax, pitch);
		if (carController.gasInput == 1f)
		{
			// With a factor of deltaTime*10, about a sixth of the remaining gap closes per frame
			// at 60 fps. The bonus is added only when gasInput is exactly 1.
			curAccPitch = Mathf.Lerp(curAccPitch, accPitch, Time.deltaTime * 10f);
			audioSource.pitch = pitch * pitchMultiplier + curAccPitch;
		}
		else
		{
			curAccPitch = Mathf.Lerp(curAccPitch, 0f, Time.deltaTime * 10f);
			audioSource.pitch = pitch * pitchMultiplier + curAccPitch;
		}
	}

	private void CalculateRevs()
	{
		// Each gear covers a 0.2-wide band of speed*maxSpeedXs. For gear 2 the band is 0.4 to 0.6,
		// so 0.5 gives 0.5, and values outside the band clamp to 0 or 1.
		float gearPosition = Mathf.InverseLerp(carController.gear * 0.2f, 0.2f * (carController.gear + 1), carController.speed * carController.maxSpeedXs);
		m_GearFactor = Mathf.Lerp(m_GearFactor, gearPosition, Time.deltaTime * 5f);
		float factor = (float)carController.gear / carController.maxGears;
		// For gear 2 of 4, the factor 0.5 curves to 0.75, and to is always 1. So revs climb from
		// 0.75 to 1 across that gear's band, and higher gears start from higher revs.
		float from = ULerp(0f, 1f, CurveFactor(factor));
		float to = ULerp(1f, 1f, factor);
		revs = ULerp(from, to, m_GearFactor);
	}

	private float CurveFactor(float factor)
	{
		// An ease-out curve: 0 maps to 0, 1 to 1, and 0.5 to 0.75.
		return 1f - (1f - factor) * (1f - factor);
	}

	public float ULerp(float from, float to, float value)
	{
		// This lerp is unclamped, so a value outside 0 to 1 extrapolates.
		return (1f - value) * from + value * to;
	}

	private AudioSource PlayAudio(AudioClip ac, float volume = 1f)
	{
		// The first idle pooled source is reused with the new clip and volume; only when all are
		// busy is a new component added.
		for (int i = 0; i < asList.Count; i++)
		{
			if (!asList[i].isPlaying)
			{
				asList[i].clip = ac;
				asList[i].volume = volume;
				asList[i].Play();
				return asList[i];
			}
		}
		AudioSource audioSource = gameObject.AddComponent<AudioSource>();
		asList.Add(audioSource);
		audioSource.clip = ac;
		audioSource.volume = volume;
		audioSource.Play();
		return audioSource;
	}

	private void StopAudios()
	{
		// Only pooled one-shots are stopped here; Update stops the dedicated sources itself.
		for (int i = 0; i < asList.Count; i++)
		{
			if (asList[i].isPlaying)
			{
				asList[i].Stop();
			}
		}
	}
}
