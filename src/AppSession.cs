/*
 * Holds the mutable state of one scraping run as public settable properties, created from a code,
 * a name and a settings object. The constructor gives every collection an empty list and starts
 * the counters at zero, so callers can add targets, IDs and logs right away. SetData later
 * replaces the whole result and log lists at once. LastUpdate holds the UTC time of construction
 * and of each SetData call. Setting other properties directly does not change it, and nothing here
 * uses a lock.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
  /// <summary>
  /// Merepresentasikan konteks satu proses scraping yang sedang berjalan.
  /// </summary>
  public class AppSession
  {
    // ------------------------------------------------------------------
    // Identitas session
    // ------------------------------------------------------------------

    /// <summary>Kode session</summary>
    public string Code { get; set; } = "";

    /// <summary>Nama session</summary>
    public string Name { get; set; } = "";

    /// <summary>Nama proses terakhir</summary>
    public string LastProcess { get; set; } = "";

    // ------------------------------------------------------------------
    // State scraping
    // ------------------------------------------------------------------

    /// <summary>Keyword pencarian</summary>
    public string SearchKeyword { get; set; } = "";

    /// <summary>Kategori yang terpilih</summary>
    public string Category { get; set; } = "";

    /// <summary>Batas target lead yang ingin di-scrape</summary>
    public int TargetLimit { get; set; } = 10;

    /// <summary>Apakah mode debug aktif</summary>
    public bool IsDebug { get; set; } = false;

    /// <summary>Apakah gambar dimuat</summary>
    public bool IsLoadImage { get; set; } = false;

    /// <summary>Nomor halaman search yang sedang diproses</summary>
    public int Page { get; set; } = 1;

    /// <summary>Nomor scroll yang sedang dilakukan pada halaman search</summary>
    public int ScrollKe { get; set; } = 1;

    /// <summary>Flag sedang proses scraping atau tidak</summary>
    public bool IsProcessing { get; set; } = false;

    /// <summary>Flag untuk menghentikan proses scroll</summary>
    public bool IsStopScroll { get; set; } = false;

    // ------------------------------------------------------------------
    // Config
    // ------------------------------------------------------------------

    /// <summary>Objek konfigurasi aplikasi</summary>
    public AppSettings Config { get; set; }

    // ------------------------------------------------------------------
    // Koleksi data hasil scraping
    // ------------------------------------------------------------------

    /// <summary>Daftar target</summary>
    public List<LeadTarget> Targets { get; set; }

    /// <summary>Hasil scraping</summary>
    public List<Lead> Results { get; set; }

    /// <summary>Log kejadian selama scraping berlangsung</summary>
    public List<Log> Logs { get; set; }

    /// <summary>List ID</summary>
    public List<string> ListIds { get; set; }

    /// <summary>List ID dalam bentuk string</summary>
    public List<string> ListIdsStr { get; set; }

    // ------------------------------------------------------------------
    // Info progress
    // ------------------------------------------------------------------

    /// <summary>Jumlah lead yang di-insert</summary>
    public int JmlInsert { get; set; } = 0;

    /// <summary>Jumlah lead yang di-update</summary>
    public int JmlUpdate { get; set; } = 0;

    /// <summary>Jumlah lead yang di-skip/diabaikan</summary>
    public int JmlIgnored { get; set; } = 0;

    /// <summary>Timestamp (UTC) terakhir kali data di-update</summary>
    public DateTime LastUpdate { get; set; }

    // ==================================================================
    // CONSTRUCTOR
    // ==================================================================

    public AppSession(string code, string name, AppSettings cfg)
    {
      // Code, name and settings are stored as passed; none of them is checked, so a null cfg
      // leaves Config null.
      Code = code;
      Name = name;
      Config = cfg;

      // Every list starts empty rather than null, so callers can add to them without a null check;
      // ListIds and ListIdsStr are two separate lists that this class does not keep in step.
      Targets = new List<LeadTarget>();
      Results = new List<Lead>();
      Logs = new List<Log>();
      ListIds = new List<string>();
      ListIdsStr = new List<string>();

      // The initializers already set these counters to zero, and they are set to zero again here,
      // so a new session always counts inserts, updates and skips from zero.
      JmlInsert = 0;
      JmlUpdate = 0;
      JmlIgnored = 0;

      // UTC time is used, so LastUpdate values compare the same way whatever the machine's time
      // zone is.
      LastUpdate = DateTime.UtcNow;
    }

    // ==================================================================
    // METHODS
    // ==================================================================

    /// <summary>
    /// Mengganti hasil scraping dan log, lalu memperbarui LastUpdate.
    /// </summary>
    public void SetData(List<Lead> results, List<Log> logs)
    {
      // The given lists are stored by reference, so later changes the caller makes to them show up
      // in this session; a null argument is not checked and replaces the empty list set by the
      // constructor.
      Results = results;
      Logs = logs;

      // Only the constructor and SetData refresh this timestamp; changing Results, Logs or the
      // counters directly leaves it unchanged.
      LastUpdate = DateTime.UtcNow;
    }
  }
}
