/*
 * Provides static begin and end profiler-sample calls, taking a name or a format with arguments,
 * plus two public enable flags; the calls have empty bodies.
 */
using System;
using UnityEngine;

public class ProfilerSample {
    public static Boolean EnableProfilerSample = true;
    public static Boolean EnableFormatStringOutput = true;

    public static void BeginSample(string name) {
    }

    public static void BeginSample(string formatName, params object[] args) {
    }

    public static void EndSample() {
    }

}
