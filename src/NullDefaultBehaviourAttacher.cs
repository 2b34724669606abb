/*
 * IDefaultBehaviourAttacher that, for each request, adds a placeholder component to the given
 * object instead of a real default handler; the model target passed to the model-reco method is
 * ignored.
 */
using UnityEngine;
using Vuforia;

/// <inheritdoc />
public class NullDefaultBehaviourAttacher : IDefaultBehaviourAttacher
{
    /// <inheritdoc />
    public void AddDefaultTrackableBehaviour(GameObject go)
    {
        go.AddComponent<DefaultTrackableBehaviourPlaceholder>();
    }

    /// <inheritdoc />
    public void AddDefaultInitializationErrorHandler(GameObject go)
    {
        go.AddComponent<DefaultInitializationErrorHandlerPlaceHolder>();
    }

    /// <inheritdoc />
    public void AddDefaultModelRecoEventHandler(GameObject go, ModelTargetBehaviour mtb)
    {
        go.AddComponent<DefaultModelRecoEventHandlerPlaceHolder>();
    }
}
