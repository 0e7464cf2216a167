/*
 * Marks methods only; derived overriding methods do not inherit the mark.
 */
using System;

[AttributeUsage(AttributeTargets.Method, Inherited = false)]
public class ExposedToAnalyticsAttribute: Attribute {}
