using UnityEngine;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.XPath;

public static class Maths
{
    /// <summary>
    /// Rotates the up vector around Z by the angle in degrees, so 0 gives (0, 1) and 90 gives (-1,
    /// 0).
    /// </summary>
    public static Vector2 FloatToVector2(float angle) {
        return (Quaternion.AngleAxis(angle,Vector3.forward) * Vector3.up).normalized;
    }

    public static float Vector2ToAngle(Vector2 v) {
        // Inverse of FloatToVector2: (-1, 0) gives 180 - 90 + 360 = 450, and 450 % 360 = 90;
        // adding 360 keeps the result in 0 to 360.
        return (Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg - 90 + 360) % 360;
    }

    /// <summary>
    /// The z from the screen conversion is replaced by zPlane.
    /// </summary>
    public static Vector3 MouseToWorld(int zPlane) {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = zPlane;
        return mousePos;
    }

    public static Vector3 TouchToWorld(int zPlane) {
        // Returns the zero vector when no finger is down.
        if (Input.touchCount <= 0) return Vector3.zero;
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
        mousePos.z = zPlane;
        return mousePos;
    }

    public static double Evaluate(string expression) {
        // Spaces around +, - and * and turns / and % into XPath div and mod, so "6/3" becomes "6
        // div 3" and evaluates to 2.
        var xpathExpression = new Regex(@"([\+\-\*])").Replace(expression, " ${1} ").Replace("/", " div ").Replace("%", " mod ");
        var navigator = new XPathDocument(new StringReader("<r/>")).CreateNavigator();
        return (double) navigator.Evaluate("number(" + xpathExpression + ")");
    }
}
