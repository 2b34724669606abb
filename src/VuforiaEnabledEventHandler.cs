/*
 * Reacts to the Vuforia enabled setting changing. Enabling runs editor initialization. Disabling,
 * if Vuforia assets are present, asks the user in a modal dialog whether to remove them and cleans
 * them only when "Remove Files" is chosen.
 */
using Vuforia.EditorClasses;
using UnityEditor;

class VuforiaEnabledEventHandler
{
    readonly EulaVersioningUtility mEulaVersioningUtility;

    public VuforiaEnabledEventHandler()
    {
        mEulaVersioningUtility = EulaVersioningUtility.CreateDefaultEulEulaVersioningUtility();
    }
    
    public void OnVuforiaEnabledValueChanged (bool isVuforiaEnabled)
    {
        if (isVuforiaEnabled)
        {
            OnVuforiaEnabled();
            return;
        }

        OnVuforiaDisabled();
    }

    void OnVuforiaDisabled()
    {
        // Without Vuforia assets in the project there is nothing to remove, so no dialog is shown.
        if (!VuforiaAssetCleaner.AreVuforiaAssetsPresent())
        {
            return;
        }
        
        // DisplayDialog returns true only for the first button, "Remove Files"; "Keep Files"
        // leaves the assets and settings untouched.
        if (EditorUtility.DisplayDialog("Disabling Vuforia Engine",
            "You have disabled the Vuforia Engine for this project. \nWould you like to remove all Vuforia Engine related resources from the project? Doing so will delete your Vuforia Engine Settings.",
            "Remove Files", "Keep Files" ))
        {
            VuforiaAssetCleaner.CleanVuforiaAssets();
        }
    }

    void OnVuforiaEnabled()
    {
        VuforiaEditorInitializer.InitializeEditor();
    }
}
