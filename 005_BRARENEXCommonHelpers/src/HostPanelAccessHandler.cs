/*
 * Defines host-panel access operations that each return true without reading their arguments or
 * changing any state, plus two property classes describing an access request and a single address.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public static class HostPanelAccessHandler
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool AddHostPanelAccess(HostPanelAccessListProp input)
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool RemoveHostPanelAccess(string ipAddress, string website)
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool RemoveAllHostPanelAccess(string website)
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool AllowHostPanelAccess(string website)
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool DenyHostPanelAccess(string website)
    {
        return true;
    }
}

/// <summary>
/// The constructor sets nothing, so every property starts null; callers must assign IpAddresses
/// before enumerating it.
/// </summary>
public class HostPanelAccessListProp
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    public HostPanelAccessListProp()
    {
    }

    public List<string> IpAddresses
    {
        get; set;
    }

    public string AccessType
    {
        get; set;
    }

    public string Website
    {
        get; set;
    }

    public string Flag
    {
        get; set;
    }
}

/// <summary>
/// Holds one address as a string.
/// </summary>
public class HostPanelAccessProp
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    public HostPanelAccessProp(
    )
    {
    }

    public string IpAddress
    {
        get; set;
    }
}
