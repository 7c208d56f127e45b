/*
 * Keeps reports in memory under Guid keys by wrapping a plain Dictionary and passing almost every
 * member straight through to it. The indexer getter is the exception: a missing key returns null
 * instead of throwing, and when the host environment is Production the entry is removed as it is
 * read, so there each report can be fetched through the indexer only once. TryGetValue, Values and
 * enumeration never remove anything, so reading through them leaves the report in place.
 */
using ZALVATIA.Reporting.Shared.Misc.Interfaces;
using Microsoft.Extensions.Hosting;
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZALVATIA.Reporting.Shared.Misc;

public class ZALVATIAReportList : IDictionary<Guid, IEPSReportStream>, IEPSReportList
{
    private readonly IDictionary<Guid, IEPSReportStream> _reports;
    /// <summary>
    /// Checked on every indexed read to decide whether the entry is consumed or kept.
    /// </summary>
    private readonly IHostEnvironment _environment;

    public ZALVATIAReportList(IHostEnvironment environment)
    {
        _reports = new Dictionary<Guid, IEPSReportStream>();
        _environment = environment;
    }

    public IEPSReportStream this[Guid key]
    {
        get
        {
            // Stays null when the key is absent, so callers must test the result rather than catch
            // KeyNotFoundException.
            IEPSReportStream result = null;

            if (_reports.ContainsKey(key))
            {
                result = _reports[key];

                // remove report from dictionary
                if (_environment.IsProduction())
                {
                    _reports.Remove(key);
                }
            }

            return result;
        }
        // Setting overwrites any report already under the same key, unlike Add, which throws on a
        // duplicate key.
        set => _reports[key] = value;
    }

    public ICollection<Guid> Keys => _reports.Keys;
    public ICollection<IEPSReportStream> Values => _reports.Values;
    public int Count => _reports.Count;
    public bool IsReadOnly => _reports.IsReadOnly;

    public void Add(Guid key, IEPSReportStream value)
    {
        _reports.Add(key, value);
    }

    public void Add(KeyValuePair<Guid, IEPSReportStream> item)
    {
        _reports.Add(item);
    }

    public void Clear()
    {
        _reports.Clear();
    }

    public bool Contains(KeyValuePair<Guid, IEPSReportStream> item)
    {
        return _reports.Contains(item);
    }

    public bool ContainsKey(Guid key)
    {
        return _reports.ContainsKey(key);
    }

    public void CopyTo(KeyValuePair<Guid, IEPSReportStream>[] array, int arrayIndex)
    {
        _reports.CopyTo(array, arrayIndex);
    }

    public IEnumerator<KeyValuePair<Guid, IEPSReportStream>> GetEnumerator()
    {
        return _reports.GetEnumerator();
    }

    public bool Remove(Guid key)
    {
        return _reports.Remove(key);
    }

    public bool Remove(KeyValuePair<Guid, IEPSReportStream> item)
    {
        return _reports.Remove(item);
    }

    /// <summary>
    /// Unlike the indexer getter, this never removes the entry, even in Production.
    /// </summary>
    public bool TryGetValue(Guid key, out IEPSReportStream value)
    {
        return _reports.TryGetValue(key, out value);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _reports.GetEnumerator();
    }
}
