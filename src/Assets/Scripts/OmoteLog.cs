/*
 * Wraps Unity's Debug logging so messages are built with string.Format and written only in
 * development builds; in other builds every method returns before formatting. The Unless variants
 * log only when the assertion is false.
 */
using UnityEngine;

class OmoteLog
{
    public static void Info(string text, params object[] args)
    {
        if (!Debug.isDebugBuild) return;

        Debug.Log(string.Format(text, args));
    }
    public static void Warn(string text, params object[] args) 
    {
        if (!Debug.isDebugBuild) return;

        Debug.LogWarning(string.Format(text, args));
    }
    public static void WarnUnless(bool assertion, string text, params object[] args) 
    {
        if (!Debug.isDebugBuild) return;

        // A true assertion means nothing is written.
        if (!assertion)
            Debug.LogWarning(string.Format(text, args));
    }

    public static void Error(string text, params object[] args) 
    {
        if (!Debug.isDebugBuild) return;

        Debug.LogError(string.Format(text, args));
    }
    public static void ErrorUnless(bool assertion, string text, params object[] args) 
    {
        if (!Debug.isDebugBuild) return;

        if (!assertion)
            Debug.LogError(string.Format(text, args));
    }
}
