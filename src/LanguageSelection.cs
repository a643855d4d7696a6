/*
 * Fills the attached popup list with the known localization languages, selects the current one,
 * and writes any change back to Localization.language.
 */
using UnityEngine;


[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
    UIPopupList mList;

    void Start()
    {
        mList = GetComponent<UIPopupList>();

        // When no languages are known, the popup keeps its existing items and value.
        if (Localization.knownLanguages != null)
        {
            mList.items.Clear();

            for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
                mList.items.Add(Localization.knownLanguages[i]);

            mList.value = Localization.language;
        }

        EventDelegate.Add(mList.onChange, OnChange);
    }

    void OnChange ()
    {
        // Reads the popup that raised the change event.
        Localization.language = UIPopupList.current.value;
    }
}
