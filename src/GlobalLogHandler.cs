/*
 * Mirrors each Unity log message into the debug panel's overlay text while this component is
 * enabled. OnEnable attaches OnLog to the threaded log event and OnDisable detaches it. OnLog
 * picks a formatter by LogType, and each formatter first checks that the Core singleton's debug
 * panel controller exists. Errors and exceptions also tween the overlay in and are wrapped in red
 * rich-text tags.
 */
using UnityEngine;
using System;

public class GlobalLogHandler : MonoBehaviour {
    private void Awake() {
    }

    private void OnEnable() {
        // The threaded event is raised on whichever thread logged, so OnLog and the formatters can
        // run off the main thread.
        Application.logMessageReceivedThreaded += OnLog;
    }

    private void OnDisable() {
        // Detaching here stops a disabled or destroyed component from still receiving log
        // callbacks.
        Application.logMessageReceivedThreaded -= OnLog;
    }

    private void OnLog(string condition, string stackTrace, LogType type) {
        switch (type) {
            case LogType.Assert:
                LogAssertion(condition, stackTrace);
                break;

            case LogType.Error:
                LogError(condition, stackTrace);
                break;

            case LogType.Exception:
                LogException(condition, stackTrace);
                break;

            case LogType.Warning:
                LogWarning(condition, stackTrace);
                break;

            case LogType.Log:
                LogMessage(condition, stackTrace);
                break;
        }
    }

    private void LogAssertion(string condition, string stackTrace) {
        if (Singleton<Core>.Instance.debugPanelController != null) {
            Singleton<Core>.Instance.debugPanelController.AppendOverlayDebugText("ASSERTION: " + condition + "\nStack Trace: " + stackTrace);
        }
    }

    private void LogException(string condition, string stackTrace) {
        if (Singleton<Core>.Instance.debugPanelController != null) {
            // Tweening the overlay in before appending makes exceptions and errors visible;
            // assertions, warnings and plain logs are appended without showing it.
            Singleton<Core>.Instance.debugPanelController.overlayDebugTextPC.TweenIn(null);
            Singleton<Core>.Instance.debugPanelController.AppendOverlayDebugText("<color=red>EXCEPTION!: " + condition + "\nStack Trace: " + stackTrace + "</color>");
        }
    }

    private void LogError(string condition, string stackTrace) {
        if (Singleton<Core>.Instance.debugPanelController != null) {
            Singleton<Core>.Instance.debugPanelController.overlayDebugTextPC.TweenIn(null);
            Singleton<Core>.Instance.debugPanelController.AppendOverlayDebugText("<color=red>ERROR!: " + condition + "\nStack Trace: " + stackTrace + "</color>");
        }
    }

    private void LogWarning(string condition, string stackTrace) {
        if (Singleton<Core>.Instance.debugPanelController != null) {
            // Warnings and plain logs drop the stack trace and keep only the message text.
            Singleton<Core>.Instance.debugPanelController.AppendOverlayDebugText("<color=yellow>WARNING: " + condition + "</color>");
        }
    }

    private void LogMessage(string condition, string stackTrace) {
        if (Singleton<Core>.Instance.debugPanelController != null) {
            Singleton<Core>.Instance.debugPanelController.AppendOverlayDebugText("LOG: " + condition);
        }
    }
}
