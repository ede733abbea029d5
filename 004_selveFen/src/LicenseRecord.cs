/*
 * Holds one license entry as a mutable record: integer id and st, string fields for the license,
 * request, software, OS, screen and hardware details, three optional timestamps and a remark.
 * Every property reads or writes only its own storage with no checks, so callers can fill an
 * instance by setting properties in any order and read the same values back.
 */
using System;
using FennedexMethod;
using System.Data.SqlClient;
using DbLikeSQLite;

/// <summary>
/// Has only the implicit parameterless constructor, so a new instance starts with id and st at 0,
/// every string null and every DateTime? without a value until set.
/// </summary>
public class LicenseRecord
{
    /// <summary>
    /// Backing fields for the explicit properties below; each is touched only by its own getter and
    /// setter.
    /// </summary>
    private int _id;
    private int _st;
    private string _cls;
    private string _licenseId;
    private string _requestid;
    private string _softwareversion;
    private string _osversion;
    private string _screenResolution;
    private string _machineCode;
    private string _cpuname;
    private string _cpuInfo;
    private string _motherboardname;
    private string _motherboardInfo;
    private string _diskInfo;
    private string _diskname;
    /// <summary>
    /// Nullable, so these three times can stay empty (HasValue false) instead of holding
    /// DateTime.MinValue; readers must check HasValue before using Value.
    /// </summary>
    private DateTime? _sdtime;
    private DateTime? _edtime;
    private DateTime? _dotime;
    private string _remark;
    /// <summary>
    /// No validation: any int, including zero or a negative number, is stored as given.
    /// </summary>
    public int id
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }
    public int st
    {
        get
        {
            return _st;
        }
        set
        {
            _st = value;
        }
    }
    public string cls
    {
        get
        {
            return _cls;
        }
        set
        {
            _cls = value;
        }
    }
    public string licenseId
    {
        get
        {
            return _licenseId;
        }
        set
        {
            _licenseId = value;
        }
    }
    public string requestid
    {
        get
        {
            return _requestid;
        }
        set
        {
            _requestid = value;
        }
    }
    public string softwareversion
    {
        get
        {
            return _softwareversion;
        }
        set
        {
            _softwareversion = value;
        }
    }
    public string osversion
    {
        get
        {
            return _osversion;
        }
        set
        {
            _osversion = value;
        }
    }
    public string screenResolution
    {
        get
        {
            return _screenResolution;
        }
        set
        {
            _screenResolution = value;
        }
    }
    public string machineCode
    {
        get
        {
            return _machineCode;
        }
        set
        {
            _machineCode = value;
        }
    }
    public string cpuname
    {
        get
        {
            return _cpuname;
        }
        set
        {
            _cpuname = value;
        }
    }
    public string cpuInfo
    {
        get
        {
            return _cpuInfo;
        }
        set
        {
            _cpuInfo = value;
        }
    }
    public string motherboardname
    {
        get
        {
            return _motherboardname;
        }
        set
        {
            _motherboardname = value;
        }
    }
    public string motherboardInfo
    {
        get
        {
            return _motherboardInfo;
        }
        set
        {
            _motherboardInfo = value;
        }
    }
    public string diskInfo
    {
        get
        {
            return _diskInfo;
        }
        set
        {
            _diskInfo = value;
        }
    }
    public string diskname
    {
        get
        {
            return _diskname;
        }
        set
        {
            _diskname = value;
        }
    }
    /// <summary>
    /// Returns null when never set, and assigning null clears a stored time.
    /// </summary>
    public DateTime? sdtime
    {
        get
        {
            return _sdtime;
        }
        set
        {
            _sdtime = value;
        }
    }
    public DateTime? edtime
    {
        get
        {
            return _edtime;
        }
        set
        {
            _edtime = value;
        }
    }
    public DateTime? dotime
    {
        get
        {
            return _dotime;
        }
        set
        {
            _dotime = value;
        }
    }
    /// <summary>
    /// Like every string property here, accepts null or an empty string unchanged.
    /// </summary>
    public string remark
    {
        get
        {
            return _remark;
        }
        set
        {
            _remark = value;
        }
    }
    /// <summary>
    /// These three auto-properties have their own hidden storage, apart from the fields above:
    /// setting machineGuid does not change machineCode, and CPUId and disk stay separate from
    /// cpuInfo, cpuname, diskInfo and diskname.
    /// </summary>
    public string machineGuid { get; set; }
    public string CPUId { get; set; }
    public string disk { get; set; }
}
