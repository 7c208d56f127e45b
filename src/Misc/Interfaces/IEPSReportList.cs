using System;
using System.Collections.Generic;

namespace ZALVATIA.Reporting.Shared.Misc.Interfaces;

/// <summary>
/// Dictionary-style access to stored reports by Guid. In ZALVATIAReportList the indexer getter may
/// remove the entry it returns, so read through it only once per report.
/// </summary>
public interface IEPSReportList
{
    IEPSReportStream this[Guid key] { get; set; }

    int Count { get; }
    bool IsReadOnly { get; }
    ICollection<Guid> Keys { get; }
    ICollection<IEPSReportStream> Values { get; }

    void Add(Guid key, IEPSReportStream value);
    void Add(KeyValuePair<Guid, IEPSReportStream> item);
    void Clear();
    bool Contains(KeyValuePair<Guid, IEPSReportStream> item);
    bool ContainsKey(Guid key);
    void CopyTo(KeyValuePair<Guid, IEPSReportStream>[] array, int arrayIndex);
    IEnumerator<KeyValuePair<Guid, IEPSReportStream>> GetEnumerator();
    bool Remove(Guid key);
    bool Remove(KeyValuePair<Guid, IEPSReportStream> item);
    bool TryGetValue(Guid key, out IEPSReportStream value);
}
