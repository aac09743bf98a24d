/*
 * On a click on an interactable button, disables it, stops any Everyplay recording and shows an
 * interstitial. It then plays the select sound, fades its Image in five steps, and reloads the
 * active scene 1.5 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TapToFade : MonoBehaviour, IPointerClickHandler
{
    Button btn;

    void Awake()
    {
        btn = GetComponent<Button>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (btn.interactable == false) {
            return;
        }

        // Disabled at once, so taps made before the reload cannot start it a second time.
        btn.interactable = false;

        // リロード
        ReloadSlowForEveryplay();
    }

    public void ReloadSlowForEveryplay()
    {
        // 録画停止
        if (Everyplay.IsRecording()) {
            Everyplay.StopRecording();
        }

        EldaRixObserver.ShowInterstitial();

        // Reload
        StartCoroutine(_ReloadSlow(1.5f));
        // Runs alongside the reload timer; the five steps of 0.07 s take about 0.35 s, well before
        // the 1.5 s reload.
        StartCoroutine(Fade());
    }

    IEnumerator _ReloadSlow(float delay)
    {
        SEBtn.Instance.Select();

        yield return new WaitForSeconds(delay);

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    IEnumerator Fade()
    {
        // Takes the first Image on this object or its children; five drops of 0.2 take alpha from
        // 1 to 0 if it starts opaque.
        Image img = GetComponentInChildren<Image>();

        for (int i = 0; i < 5; i++) {
            Color alphaColor = img.color;
            alphaColor.a -= 0.2f;
            img.color = alphaColor;
            yield return new WaitForSeconds(0.07f);
        }
    }
}
