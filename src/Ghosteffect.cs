/*
 * Makes a unit see-through for a randomized time. DoEffect scales the tuning values, caches the
 * unit's parts and builds two alpha-blended Standard materials, one at 0.1 alpha and one at 0.3,
 * then calls Ping. Ping replays the particles at the main rigidbody and restarts DoStun. After
 * stunDelay, DoStun applies the fainter material on every physics step for stunTime seconds, then
 * switches the unit to the 0.3 material. Update drives the gradient tint for the first moments
 * after each Ping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ghosteffect : UnitEffectBase
{
    public float stunTime = 0.5f;
    public float stunDelay;
    public float force;
    public float forceUp;
    public float scalingForce;
    public float damage = 100f;


    public UnitColorInstance color;

    public Gradient gradient;

    public AnimationCurve colorCurve;

    private float currentColorValue;

    private float currentTime = 1f;

    private float speed = 1f;

    private Rigidbody[] rigs;
    private Rigidbody mainRig;

    private HealthHandler health;

    private UnitColorHandler colorHandler;

    private ParticleSystem[] part;
    private Material material1;
    private Material material3;
    private ParticlePlayer m_particlePlayer;

    public override void DoEffect()
    {
        #region Randomizing
        // Each value is rolled separately; a stunTime of 0.5 becomes 0.425 to 0.75 seconds.
        speed *= Random.Range(0.85f, 1.5f);
        stunTime *= Random.Range(0.85f, 1.5f);
        stunDelay *= Random.Range(0.85f, 1.5f);
        force *= Random.Range(0.5f, 3f);
        forceUp *= Random.Range(0.5f, 3f);
        scalingForce *= Random.Range(0.5f, 3f);
        #endregion

        colorHandler = transform.root.GetComponentInChildren<UnitColorHandler>();
        part = GetComponentsInChildren<ParticleSystem>();
        rigs = transform.root.GetComponentsInChildren<Rigidbody>();
        mainRig = transform.root.GetComponent<Unit>().data.mainRig;
        health = transform.root.GetComponent<Unit>().data.healthHandler;
        m_particlePlayer = transform.root.GetComponentInChildren<ParticlePlayer>();
        // The blend factors and the alpha-blend keyword are set by hand so the low alpha in _Color
        // takes effect. Both materials are made once per DoEffect and reused by every later Ping.
        material1 = new Material(Shader.Find("Standard")); 
        material1.SetColor("_Color", new Color(1f, 1f, 1f, 0.1f)); material1.SetFloat("_Mode", 3f);
        material1.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
        material1.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
        material1.EnableKeyword("_ALPHABLEND_ON");
        material1.renderQueue = 3000;


        material3 = new Material(Shader.Find("Standard"));
        material3.SetColor("_Color", new Color(1f, 1f, 1f, 0.3f));
        material3.SetFloat("_Mode", 3f);
        material3.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
        material3.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
        material3.EnableKeyword("_ALPHABLEND_ON");
        material3.renderQueue = 3000;
        Ping();
    }

    public override void Ping()
    {
        for (int i = 0; i < part.Length; i++)
        {
            part[i].transform.position = mainRig.transform.position;
            part[i].Play();
        }
        // StopAllCoroutines cancels a fade that is already running, so each Ping starts the
        // stunDelay wait and the faint phase over.
        StopAllCoroutines();
        StartCoroutine(DoStun());
        currentTime = 0f;
    }

    private void Start()
    {
    }

    private void Update()
    {
        currentTime += Time.deltaTime * speed;
        currentColorValue = Mathf.Lerp(currentColorValue, colorCurve.Evaluate(currentTime), Time.deltaTime * 5f);
        if (colorHandler && currentTime < 0.35f)
        {
            color.color = gradient.Evaluate(currentTime);
            colorHandler.SetColor(color, colorCurve.Evaluate(currentTime));
        }
    }

    private IEnumerator DoStun()
    {
        yield return new WaitForSeconds(stunDelay);
        float startDelay = 0f;
        // The counter adds fixedDeltaTime once per WaitForFixedUpdate, so it measures physics
        // time; with a stunTime of 0.5 and a 0.02 step, the loop runs 25 times.
        while (startDelay < stunTime)
        {
            startDelay += Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
            for (int i = 0; i < rigs.Length; i++)
            {
                colorHandler.SetMaterial(material1);
                m_particlePlayer.PlayEffect(1, mainRig.transform.position - Vector3.up, Vector3.up, mainRig.transform.root.GetComponentInChildren<SkinnedMeshRenderer>());
            }
        }
        // When the loop ends the unit keeps the 0.3 alpha material; nothing in this class sets
        // another material afterwards.
        for (int i = 0; i < rigs.Length; i++)
        {
            colorHandler.SetMaterial(material3);
        }
        yield break;
    }
}
