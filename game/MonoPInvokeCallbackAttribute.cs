/*
 * Marker attribute; its constructor ignores the given type and stores nothing.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {
  public MonoPInvokeCallbackAttribute(Type type) { }
}
