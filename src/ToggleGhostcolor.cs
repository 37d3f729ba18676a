/*
 * Makes a unit turn faint and untargetable when its target comes close. FixedUpdate first counts
 * up to enabledTime_Max seconds. After that, a target closer than distance triggers a 0.1 alpha
 * material, sets targeting priority to zero and blocks changes for timedelay seconds. A target
 * farther away restores the saved material and priority and restarts the count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Rendering;

public class ToggleGhostcolor : MonoBehaviour
{
    public float distance = 5f;

    public float timedelay = 5f;
    public float enabledTime_Max = 5f;

    private bool disabling;

    private float enabledTime_Current;
    private DataHandler data;
    private Material material1;
    private UnitColorHandler colorHandler;
    private UnitColorHandler originalcolorHandler;
    private Material originalMaterial;
    private float Origtargetingprio;

    private void Start()
    {
        data = transform.root.GetComponentInChildren<DataHandler>();
        colorHandler = transform.root.GetComponentInChildren<UnitColorHandler>();
        originalcolorHandler = colorHandler;
        // The unit's own material at Start, which the far branch puts back.
        originalMaterial = transform.root.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial;
        material1 = new Material(Shader.Find("Standard"));
        material1.SetColor("_Color", new Color(1f, 1f, 1f, 0.1f)); material1.SetFloat("_Mode", 3f);
        material1.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
        material1.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
        material1.EnableKeyword("_ALPHABLEND_ON");
        Origtargetingprio = gameObject.transform.root.GetComponent<Unit>().targetingPriorityMultiplier;
    }

    private void FixedUpdate()
    {
        if (enabledTime_Current < enabledTime_Max)
        {
            enabledTime_Current += Time.fixedDeltaTime;
        }
        else
        {
            if (data.distanceToTarget < distance)
            {

                // disabling stays true for timedelay seconds, so neither branch acts during that
                // time; with both defaults at 5, the unit stays untargetable for at least 5
                // seconds, and the near check can fire again right after.
                if (!disabling)
                {
                    disabling = true;
                    colorHandler.SetMaterial(material1);
                    gameObject.transform.root.GetComponent<Unit>().targetingPriorityMultiplier = 0f;
                    StartCoroutine(DisableAfterDelay());
                }
            }
            else
            {
                if (!disabling)
                {
                    colorHandler = originalcolorHandler;
                    colorHandler.SetMaterial(originalMaterial);
                    gameObject.transform.root.GetComponent<Unit>().targetingPriorityMultiplier = Origtargetingprio;
                    enabledTime_Current = 0f;
                }
            }
        }
    }



    private IEnumerator DisableAfterDelay()
    {
        yield return new WaitForSeconds(timedelay);
        disabling = false;
    }
}
