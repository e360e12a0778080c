/*
 * Marker attribute allowed only on methods and not inherited by overrides; it carries no data.
 */
using System;


[AttributeUsage(AttributeTargets.Method, Inherited = false)]
public class ExposedToAnalyticsAttribute : Attribute
{

}
