/*
 * Builds random passwords from toggled character groups and a clamped length, and writes the
 * charset, the number of possible passwords and the result into UI Text objects found by name.
 * Toggling a group or changing the length rebuilds the charset and recounts the possibilities at
 * once. Generations are counted so that every fifth one tries to show an ad, and the first one
 * that does not shows a rate-app panel a single time.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Controller : MonoBehaviour {

    private static readonly RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

    /// <summary>
    /// Charset size raised to the length; a double, so large counts print in exponent form.
    /// </summary>
    private double possibilities;

    private string charset = string.Empty;
    private string displaySet = string.Empty;

    private GameObject infotext;
    private GameObject group;
    private GameObject ratePanel;

    private int length = 8;
    private int curCount;
    private bool panelShown;

    /// <summary>
    /// Parallel to sets: checkboxes[i] enables sets[i].
    /// </summary>
    private bool[] checkboxes = new bool[] { true, true, true, true };

    private string[] sets = new string[] { "abcdefghijklmnopqrstuvwxyz", "ABCDEFGHIJKLMNOPQRSTUVWXYZ", "0123456789", "!?'.,;:-_=()\"§$%&/*+`´" };

    private int adCount = 5;

    private string result = string.Empty;

	// Use this for initialization
	void Start () {
        SetCharset();
        infotext = GameObject.Find("InfoText");
        group = GameObject.Find("Group");
        ratePanel = GameObject.Find("RatePanel");
    }

    /// <summary>
    /// i must be 0 to 3 to match the order of sets.
    /// </summary>
    public void ChangeCheckbox(int i)
    {
        checkboxes[i] = !checkboxes[i];

        SetCharset();
    }

    private void CalcSecurity()
    {
        // For example, lowercase only at length 2 gives 26^2 = 676; with every group off it is 0.
        possibilities = System.Math.Pow(charset.Length, length);

        GameObject.Find("Possibilities").GetComponent<Text>().text = possibilities + " Possibilities";
    }

    private void SetCharset()
    {
        charset = string.Empty;
        displaySet = string.Empty;

        for (int i = 0; i < sets.Length; i++)
        {
            if (checkboxes[i])
            {
                charset += sets[i]; displaySet += sets[i] + "\n";
            }
        }


        GameObject.Find("Charset").GetComponent<Text>().text = displaySet;

        CalcSecurity();
    }


    /// <summary>
    /// i is a step such as +1 or -1; the clamp keeps length within 1 to 64.
    /// </summary>
    public void ChangeLength(int i)
    {
        length += i;

        length = Mathf.Clamp(length, 1, 64);

        GameObject.Find("Length").GetComponent<Text>().text = "Length: " + length;

        CalcSecurity();
    }

    public void Generate()
    {
        result = string.Empty;

        // With every group unchecked the loop never runs, and an empty result is shown.
        for (int i = 0; i < length && charset.Length > 0; i++)
        {
            result += charset[SecureIndex(charset.Length)];
        }

        GameObject.Find("Result").GetComponent<Text>().text = result;

        curCount++;

        // The counter resets whether or not an ad was ready.
        if (curCount >= adCount)
        {
            ShowAd();

            curCount = 0;
        }
        else if(!panelShown)
        {
            // The panel opens only once per Controller instance.
            panelShown = true;
            ratePanel.GetComponent<Animator>().SetBool("Bool", true);
        }
    }

    private static int SecureIndex(int max)
    {
        byte[] buffer = new byte[4];
        // Values at or above the largest multiple of max are redrawn so each index is equally
        // likely. For max 62, uint.MaxValue % 62 is 3, so limit is 4294967292 and the top four
        // values are redrawn. max must be positive, which Generate ensures.
        uint limit = uint.MaxValue - (uint.MaxValue % (uint)max);
        uint value;
        do
        {
            rng.GetBytes(buffer);
            value = System.BitConverter.ToUInt32(buffer, 0);
        } while (value >= limit);
        return (int)(value % (uint)max);
    }

    public void RateApp()
    {
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);

        ClosePanel();
    }

    public void ClosePanel()
    {
        ratePanel.GetComponent<Animator>().SetBool("Bool", false);
    }

    private void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
}
