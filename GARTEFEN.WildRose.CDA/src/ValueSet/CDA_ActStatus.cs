using System.Xml.Serialization;

#pragma warning disable CS1591

namespace GARTEFEN.WildRose.CDA.ValueSet;

/// <summary>
/// ActStatus: Indicates the state of the object with regard to the health care process.
/// </summary>
public enum CDA_ActStatus
{
    /// <summary>
    /// Normal: Denotes the "usual" processing per definition of the process (e.g. in vitro diagnostics test system processes specimen, etc.), and is typically the initial state of the process. The document context determines the expectations implied by normal state.
    /// </summary>
    [XmlEnum("normal")] Normal,
    /// <summary>
    /// Aborted: Normal progress of "stateful" object or process is stoped. Requesting and resuming of the aborted process may normally be possible. (compare "nullified", "obsolete", and "cancelled")
    /// </summary>
    [XmlEnum("aborted")] Aborted,
    /// <summary>
    /// Active: Indicates that the request or service is in the process of being performed.
    /// </summary>
    [XmlEnum("active")] Active,
    /// <summary>
    /// Cancelled: Denotes that the request or service has been withdrawn before fulfillment after the request or service was released (i.e. Active State). Cancel terminates the request for the remainder of its expected course, whereas abort or complete would normally only be performed when the request or service "started". A request may be cancelled before it is released, in such cases the request is "nullified".
    /// </summary>
    [XmlEnum("cancelled")] Cancelled,
    /// <summary>
    /// Completed: Denotes that the service has been performed including documentation of the service. For a request to be completed, it should first be activated. Being "completed" is merely a status in the overall fulfillment life cycle, but is used in the RIM to indicate a request being fulfilled as well as a report being entirely finished.
    /// </summary>
    [XmlEnum("completed")] Completed,
    /// <summary>
    /// Held: A service request has been made, but has not been released for fulfillment and requires another state change for release. At this point both the request and corresponding care provision event can be updated such that the request may be updated and the resulting service may include things such as appointment scheduling. The purpose of this state is to hold fulfillment until a prerequisite event has completed. Once the held act changes to new, the request is fulfilled and new associations are formed with fulfilling records.
    /// </summary>
    [XmlEnum("held")] Held,
    /// <summary>
    /// New: A service request has been instantiated and authorized, but has not yet been performed, is not actively being performed, but is potentially able to be performed (i.e. actionable). This state helps distinguish between a draft or planned request and an actual request that is fulfillable. At this point the request is ready to be fulfilled. It is important to note that the request is still a part of an intent or plan until a fulfilling record is added. Until that is added, the request remains changeable.
    /// </summary>
    [XmlEnum("new")] New,
    /// <summary>
    /// Suspended: An active service request that may be stopped before being completed. Suspended is useful when the fulfillment event is parent in multiple fulfillment records. Suspended is different than cancellation in that a suspension does not terminate the request. The request may be resumed to active at a future point. One expected use case is where a patient is diagnosed with some serious illness where a prescribed pharmaceutical is prescribed during the period of illness, the service is suspended until the illness is conquered.
    /// </summary>
    [XmlEnum("suspended")] Suspended,
    /// <summary>
    /// Nullified: Normal processing of "stateful" object or process is stoped because the object or process has not reached an end state requiring specialized processing, e.g. a prescription request never leaves the sender because the patient ended up not being released from the hospital. Because the object or process never started, it cannot normally be started, aborted, resumed, completed, cancelled, or obsoleted. (compare with "aborted", "obsolete", and "cancelled")
    /// </summary>
    [XmlEnum("nullified")] Nullified,
    /// <summary>
    /// Obsolete: An "obsolete" object is one that was used, but defined by local terms, that have been superceded within that same local playground. The fact that the object has been used at some earlier point in time isgenerally of little importance since all actions upon the object have since been replaced by use of the "replacement object", or perhaps the object has been "effectively deleted". Note that there is no automatic behavior indicated because no mood is assumed, e.g. activity has happened or not. If end user has the priviledge to "make obsolete" it should be assumed that the end user knows what it means in the context. If an end user does not have the priviledg to "make obsolete" then a system event that knows that a particular act should no longer be used subsequent to some particular event has instantiated the obsolete state. (compare "nullified", "cancelled", and "aborted")
    /// </summary>
    [XmlEnum("obsolete")] Obsolete,
}
