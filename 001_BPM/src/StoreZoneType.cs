/*
 * Storage zones, numbered implicitly from System at 0 to UnKnow at 9.
 */
namespace BPM
{
    public enum StoreZoneType
    {
        System, Form, Process, ExtServer, TimeSheet, Dll, FormTemplates, Reports, FormService, UnKnow
    }
}
