/*
 * Checks the editor's Player Settings against Vuforia Engine's requirements for Android, iOS and
 * UWP. Each platform check appends to one shared MessageBuilder and returns false on an error.
 * ValidatePlayerSettings combines those flags with a non-short-circuit &=, so every selected check
 * runs and any single false makes the result invalid. Warnings and info messages never affect
 * validity. The extension methods then log the result, either at full severity or with errors
 * downgraded to warnings.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEditor;

namespace Vuforia.EditorClasses
{
    static class PlayerSettingsValidator
    {
        public static PlayerSettingsValidationResult ValidatePlayerSettings(
            bool validateAllTargets = false)
        {
            var messageBuilder = new MessageBuilder();
            var validationSuccess = true;

            // &= evaluates its right side unconditionally, so later checks still add messages
            // after an earlier one fails; Android failing and iOS passing leaves validationSuccess
            // false.
            if (validateAllTargets || IsTarget(BuildTarget.Android))
            {
                validationSuccess &= ValidateAndroidSettings(messageBuilder);
            }

            if (validateAllTargets || IsTarget(BuildTarget.iOS))
            {
                validationSuccess &= ValidateIosSettings(messageBuilder);
            }

            if (validateAllTargets || IsTarget(BuildTarget.WSAPlayer))
            {
                validationSuccess &= ValidateUWPSettings(messageBuilder);
            }

            return new PlayerSettingsValidationResult(
                messageBuilder.Errors.ToString(),
                messageBuilder.Warnings.ToString(),
                messageBuilder.Info.ToString(),
                validationSuccess
            );
        }

        static bool IsTarget(BuildTarget buildTarget)
        {
            return EditorUserBuildSettings.activeBuildTarget == buildTarget;
        }

        static bool ValidateIosSettings(MessageBuilder messageBuilder)
        {
            bool validationSuccess = true;

            if (PlayerSettings.iOS.cameraUsageDescription.Length == 0)
            {
                messageBuilder.Errors.AppendLine("Vuforia Engine requires the iOS CameraUsageDescription to be set. " +
                      "Please set a camera description in the Player Settings like the following: " +
                      "Camera access required for target detection and tracking");

                validationSuccess = false;
            }

            try
            {
                // System.Version needs at least major.minor: "8.0" fails this check, "9.0" and
                // "10.0" pass, and "9" throws ArgumentException and lands in the catch below.
                if (new Version(PlayerSettings.iOS.targetOSVersionString) < new Version(9, 0))
                {
                    messageBuilder.Errors.AppendLine("Vuforia Engine requires a minimum iOS version of 9.0. Please set the Target minimum iOS Version to " +
                          "9.0 or above in the Player Settings.");

                    validationSuccess = false;
                }
            }
            catch (Exception)
            {
                // A parse exception is reported as an invalid version instead of propagating, and
                // it still marks the result invalid.
                messageBuilder.Errors
                    .AppendLine("Invalid minimum iOS version set. Please set the Target minimum iOS Version to 9.0 or above in the Player Settings.");

                validationSuccess = false;
            }

            return validationSuccess;
        }

        static bool ValidateUWPSettings(MessageBuilder messageBuilder)
        {
            bool validationSuccess = true;

            // Both capabilities are checked even when the first is missing, so each missing one
            // gets its own error.
            validationSuccess &= IsCapabilitySet(PlayerSettings.WSACapability.WebCam, messageBuilder);
            validationSuccess &= IsCapabilitySet(PlayerSettings.WSACapability.InternetClient, messageBuilder);

            // Its result is not folded into validationSuccess, so an enabled Run in Background
            // only adds a warning.
            IsRunInBackgroundDisabled(messageBuilder);

            return validationSuccess;
        }

        static bool IsCapabilitySet(
            PlayerSettings.WSACapability capability,
            MessageBuilder messageBuilder)
        {
            bool isCapabilitySet = PlayerSettings.WSA.GetCapability(capability);

            if (!isCapabilitySet)
            {
                // {0} receives the enum value, which formats as its name, such as WebCam.
                messageBuilder.Errors.AppendFormat(
                    "Vuforia Engine requires the WSA Capability '{0}' to be set. Please set this capability in the " +
                    "Player Settings",
                    capability);
            }

            return isCapabilitySet;
        }

        static bool IsRunInBackgroundDisabled(MessageBuilder messageBuilder)
        {
            bool isRunInBackgroundDisabled = !PlayerSettings.runInBackground;

            if (!isRunInBackgroundDisabled)
            {
                messageBuilder.Warnings.AppendFormat("The setting 'Run in Background' is enabled and may cause the camera to stop" +
                    " working after minimizing the UWP app. Please disable this option in the Player Settings.");
            }

            return isRunInBackgroundDisabled;
        }

        static bool ValidateAndroidSettings(MessageBuilder messageBuilder)
        {
            bool validationSuccess = true;

            // Android TV compatibility is the only condition here that makes Android validation
            // fail.
            if (PlayerSettings.Android.androidTVCompatibility)
            {
                messageBuilder.Errors.AppendLine("Vuforia Engine does not support Android TV. Please disable the Android TV compatibility in " +
                      "the Player Settings.");

                validationSuccess = false;
            }

            // A missing ARCore plugin only adds an info message and leaves validationSuccess
            // untouched.
            if (!ThirdPartyPluginLocator.IsARCorePluginInProject())
            {
                messageBuilder.Info.AppendLine("If you want to enable ARCore support for the Vuforia Engine, please follow the steps outlined in " +
                                           "the library article below.\n" +
                                           "https://library.example/articles/arcore-support.html");
            }

            return validationSuccess;
        }
    }

    /// <summary>
    /// One instance collects messages from every check in a single ValidatePlayerSettings call; a
    /// builder nobody appends to becomes an empty string, which the log helpers skip.
    /// </summary>
    class MessageBuilder
    {
        public readonly StringBuilder Errors = new StringBuilder();
        public readonly StringBuilder Warnings = new StringBuilder();
        public readonly StringBuilder Info = new StringBuilder();
    }

    /// <summary>
    /// default(PlayerSettingsValidationResult) has IsValid false and null messages, which the log
    /// helpers tolerate through IsNullOrEmpty.
    /// </summary>
    struct PlayerSettingsValidationResult
    {
        public bool IsValid { get; }
        public string ErrorMessages { get; }
        public string WarningMessages { get; }
        public string InfoMessages { get; }

        public PlayerSettingsValidationResult(
            string errorMessages,
            string warningMessages,
            string infoMessages,
            bool isValid)
        {
            IsValid = isValid;
            ErrorMessages = errorMessages;
            WarningMessages = warningMessages;
            InfoMessages = infoMessages;
        }
    }

    static class PlayerSettingsValidationResultExtensions
    {
        /// <summary>
        /// Logs each category at its own level: errors through Debug.LogError, warnings through
        /// Debug.LogWarning, info through Debug.Log.
        /// </summary>
        public static void LogHighSeverity(this PlayerSettingsValidationResult result)
        {
            Error(result.ErrorMessages);
            Warn(result.WarningMessages);
            Info(result.InfoMessages);
        }

        /// <summary>
        /// Errors go out as warnings here, so nothing reaches Debug.LogError; IsValid is not
        /// consulted by either method.
        /// </summary>
        public static void LogLowSeverity(this PlayerSettingsValidationResult result)
        {
            Warn(result.ErrorMessages);
            Warn(result.WarningMessages);
            Info(result.InfoMessages);
        }

        static void Error(string message)
        {
            Log(Debug.LogError, message);
        }

        static void Warn(string message)
        {
            Log(Debug.LogWarning, message);
        }

        static void Info(string message)
        {
            Log(Debug.Log, message);
        }

        /// <summary>
        /// Null or empty messages are dropped, so a category with no messages produces no blank
        /// console entry.
        /// </summary>
        static void Log(Action<string> logAction, string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                logAction(message);
            }
        }
    }
}
