using System;
using UnityEngine;

namespace BelmeZa
{
    /// <summary>
    /// GUILayout groups for <c>using</c> blocks: each begins its group, or sets the background
    /// colour, and the returned object ends it, or puts the earlier colour back, when disposed.
    /// </summary>
    public static class AllalorGUILayout
    {
        private sealed class Scope : IDisposable
        {
            private readonly Action m_End;

            public Scope(Action aEnd)
            {
                m_End = aEnd;
            }

            public void Dispose()
            {
                m_End();
            }
        }

        public static IDisposable Vertical()
        {
            GUILayout.BeginVertical();
            return new Scope(GUILayout.EndVertical);
        }

        public static IDisposable Horizontal()
        {
            GUILayout.BeginHorizontal();
            return new Scope(GUILayout.EndHorizontal);
        }

        public static IDisposable BackgroundColor(Color aColor)
        {
            Color lPreviousColor = GUI.backgroundColor;
            GUI.backgroundColor = aColor;
            return new Scope(() => GUI.backgroundColor = lPreviousColor);
        }

        /// <summary>
        /// Writes the new scroll position back through aScrollPosition.
        /// </summary>
        public static IDisposable ScrollView(ref Vector2 aScrollPosition, GUIStyle aStyle, params GUILayoutOption[] aOptions)
        {
            aScrollPosition = GUILayout.BeginScrollView(aScrollPosition, aStyle, aOptions);
            return new Scope(GUILayout.EndScrollView);
        }

        public static IDisposable ScrollView(ref Vector2 aScrollPosition)
        {
            aScrollPosition = GUILayout.BeginScrollView(aScrollPosition);
            return new Scope(GUILayout.EndScrollView);
        }

        /// <summary>
        /// The colour as a rich-text value, "#RRGGBBAA".
        /// </summary>
        public static string ToColorTag(this Color aColor)
        {
            return "#" + ToHex(aColor.r) + ToHex(aColor.g) + ToHex(aColor.b) + ToHex(aColor.a);
        }

        private static string ToHex(float aComponent)
        {
            return ((int)Math.Round(Math.Max(0f, Math.Min(1f, aComponent)) * 255f)).ToString("X2");
        }
    }
}
