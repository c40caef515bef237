/*
 * Loads a line-based logger file into memory for graphing. GReadFile reads it line by line: marker
 * lines of the form ___NAME___: switch the current section, lines starting with ';' are skipped,
 * and every other line is handled by the current section. Section lines fill metadata fields,
 * concatenated config XML, one header row of channel names, and data rows parsed by
 * DataString.FromString. Each parsed row is stored in inputData, and SetUpMinMaxDataValues widens
 * the per-channel bounds. Nothing here resets the rows, notes or bounds, so reading a second file
 * on the same instance appends to the first. setHideUnknownGear later rewrites the gear channel in
 * place, and ActualGearNumber keeps the raw value so it can be restored.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace LansaTo
{
  /// <summary>
  /// Stores the complete data set of a .G file from a
  /// dashboard logger.
  /// </summary>
  public class GraphData
  {
    #region Private Data
    /// <summary>
    /// Channel names from the header row, taken from column 4 onward and capped at
    /// eChannelDashViewType.Max entries; null until a header row is parsed.
    /// </summary>
    public List<string> Headers;

    private string date;
    private string time;
    private string car;
    private string theEvent;
    private string notes;
    private string version;
    private string fileName;

    /// <summary>
    /// Parsed rows in file order; lines that DataString.FromString rejects are not stored.
    /// </summary>
    private List<DataString> inputData;

    public enum DataInType { INVALID = 0, DATE, TIME, CAR, EVENT, NOTES,
      VERSIONS, HEADER, DATA, CONFIG, COMMENT };

    /// <summary>
    /// minTime is the first row's timestamp and maxTime the latest row's, not a compared maximum.
    /// </summary>
    private double minTime = 0;
    private double maxTime = 0;

    /// <summary>
    /// Per-channel bounds indexed by the integer value of eChannelDashViewType and sized to its Max
    /// member.
    /// </summary>
    private double[] minDataValues;
    private double[] maxDataValues;

    /// <summary>
    /// True until the first row seeds the bounds in SetUpMinMaxDataValues.
    /// </summary>
    private bool FirstDataPoint;
    #endregion

    #region Public Properties
    public string Date
    {
      set { date = value; }
      get { return date; }
    }

    public string Time
    {
      set { time = value; }
      get { return time; }
    }

    public string Car
    {
      set { car = value; }
      get { return car; }
    }

    public string TheEvent
    {
      set { theEvent = value; }
      get { return theEvent; }
    }

    public string Notes
    {
      set { notes = value; }
      get { return notes; }
    }

    public string Version
    {
      set { version = value; }
      get { return version; }
    }

    public List<DataString> InputData
    {
      get { return inputData; }
    }

    public double MinTime
    {
      get { return minTime; }
    }

    public double MaxTime
    {
      get { return maxTime; }
    }

    public double[] MinDataValues
    {
      get { return minDataValues; }
    }

    public double[] MaxDataValues
    {
      get { return maxDataValues; }
    }

    /// <summary>
    /// Write-only; setting it immediately rewrites the gear channel of every stored row.
    /// </summary>
    public bool HideUnknownGear
    {
      set
      {
        setHideUnknownGear( value );
      }
    }

    public string FileName
    {
      get { return fileName; }
    }
    #endregion

    #region Methods
    public GraphData()
    {
      this.date = "";
      this.time = "";
      this.car = "";
      this.theEvent = "";
      this.notes = "";

      this.inputData = new List<DataString>();

      this.minDataValues = new double[(int)eChannelDashViewType.Max];
      this.maxDataValues = new double[(int)eChannelDashViewType.Max];

      this.FirstDataPoint = true;
    }

    /// <summary>
    /// Determines whether the given .G file exists using a stream.
    /// </summary>
    public bool FileExists( string filename )
    {
      // Opens the file and closes it at once; any exception, such as a missing file or denied
      // access, yields false.
      try
      {
        using ( StreamReader f = new StreamReader( filename ) )
        {
          return true;
        }
      }
      catch( Exception )
      {
        return false;
      }
    }

    public bool GReadFile( string GFile )
    {
      return GReadFile( GFile, false );
    }

    /// <summary>
    /// When justHeaderInfo is true, metadata and the header row are read, and reading stops as soon
    /// as the section becomes DATA. Returns false if opening, parsing or loading the config throws.
    /// </summary>
    public bool GReadFile( string GFile, bool justHeaderInfo )
    {
      DataInType parse_type = DataInType.INVALID;
      StreamReader reader = null;

      try
      {
        reader = new StreamReader( GFile );

        if( reader != null )
        {
          // read in from the input stream
          string input_string;
          string XmlConf = string.Empty;


          // Lines that appear before any marker are read as the header row.
          parse_type = DataInType.HEADER;
          bool parse_error = false;

          while( ( input_string = reader.ReadLine() ) != null )
          {
            if( !string.IsNullOrEmpty( input_string ) )
            {
              parse_error = false;

              // A marker line only switches the section; any text after its colon is ignored.
              if( input_string.StartsWith( "___CONFIG___:" ) )
              {
                parse_type = DataInType.CONFIG;
              }
              else if( input_string.StartsWith( "___HEADER___:" ) )
              {
                parse_type = DataInType.HEADER;
              }
              else if( input_string.StartsWith( "___DATA___:" ) )
              {
                parse_type = DataInType.DATA;
              }
              else if( input_string.StartsWith( "___DATE___:" ) )
              {
                parse_type = DataInType.DATE;
              }
              else if( input_string.StartsWith( "___TIME___:" ) )
              {
                parse_type = DataInType.TIME;
              }
              else if( input_string.StartsWith( "___CAR___:" ) )
              {
                parse_type = DataInType.CAR;
              }
              else if( input_string.StartsWith( "___EVENT___:" ) )
              {
                parse_type = DataInType.EVENT;
              }
              else if( input_string.StartsWith( "___NOTES___:" ) )
              {
                parse_type = DataInType.NOTES;
              }
              else if( input_string.StartsWith( "___VERSIONS___:" ) )
              {
                parse_type = DataInType.VERSIONS;
              }
              else if( input_string.StartsWith( ";" ) )
              {
                //do nothing
              }
              else
              {
                switch( parse_type )
                {
                  case DataInType.INVALID:
                    break;

                  case DataInType.CAR:
                    {
                      car = input_string;
                    }
                    break;

                  case DataInType.CONFIG:
                    {
                      // Config lines are joined with no separator, e.g. "<a>" then "</a>" becomes
                      // "<a></a>".
                      XmlConf += input_string;
                    }
                    break;

                  case DataInType.HEADER:
                    {
                      // Each header line replaces the list. Columns 0 to 3 are skipped, so a line
                      // "t","x","y","z","RPM","Speed" gives Headers RPM, Speed; channels past the
                      // last column are not added.
                      Headers = new List<string>();
                      string[] columns = input_string.Split( ',' );
                      for( int i = 0; i < (int)eChannelDashViewType.Max; i++ )
                      {
                        int column = i + 4;
                        if( column < columns.Length )
                        {
                          Headers.Add( columns[column].Trim().Trim( '"' ) );
                        }
                      }
                      // Only one header row is read per header section; the following lines are
                      // read as data. DataString's shared static LastEpoch and LastSegment are
                      // reset before this block's first data row.
                      parse_type = DataInType.DATA;
                      DataString.LastEpoch = -1;
                      DataString.LastSegment = 0;
                    }
                    break;

                  case DataInType.DATA:
                    {
                      if( justHeaderInfo )
                      {
                        break;
                      }

                      // A null result means the line was rejected; it is dropped and reading
                      // continues with the next line.
                      DataString data = DataString.FromString( input_string );

                      if( data == null )
                      {
                        parse_error = true;
                      }
                      else
                      {
                        double rawGear = data.Value[eChannelDashViewType.GearNumber];
                        // Saves the raw gear so that setHideUnknownGear(false) can restore it
                        // after the value has been overwritten.
                        data.ActualGearNumber = rawGear;

                        //ONLY full data strings will be Added to the List.
                        //This is required to make graphing work properly.
                        inputData.Add( data );

                        SetUpMinMaxDataValues( data );
                      }
                    }
                    break;

                  case DataInType.DATE:
                    {
                      date = input_string;
                    }
                    break;

                  case DataInType.EVENT:
                    {
                      theEvent = input_string;
                    }
                    break;

                  case DataInType.NOTES:
                    {
                      // Notes build up with CRLF after each line, across every NOTES section in
                      // the file.
                      notes = notes + input_string + "\r\n";
                    }
                    break;

                  case DataInType.TIME:
                    {
                      time = input_string;
                    }
                    break;

                  case DataInType.VERSIONS:
                    {
                      version = input_string;
                    }
                    break;
                } // end switch( parse_type )
              } // end else parsing different input_string types

              if( justHeaderInfo )
              {
                if( parse_type == DataInType.DATA )
                {
                  break;
                }
              }
            } //end if input_string not empty
          }  //end while <not eof>
          reader.Close();

          Zenretia.Config.Project proj = new Zenretia.Config.Project();
          if( !string.IsNullOrEmpty( XmlConf ) )
          {
            // Passes the joined XML to the static Project.LoadXML; an exception there makes
            // GReadFile return false.
            Zenretia.Config.Project.LoadXML( XmlConf );
          }

        }//end if reader != null
      }
      catch( Exception )
      { return false; }

      if( parse_type == DataInType.INVALID )
      {
        return false;
      }
      else
      {
        // The file name is kept only when the read succeeds.
        fileName = GFile;
        return true;
      }
    }

    public void setHideUnknownGear( bool hide )
    {
      if( hide )
      {
        // Gear values below -1 or above 8 are replaced by the last in-range value, or by 0 if no
        // in-range value has been seen yet. For example, gears 2, 15, 3 become 2, 2, 3, and a
        // leading 12 becomes 0.
        double lastGear = 0; //start with N
        for( int i = 0; i < inputData.Count; i++ )
        {
          double rawGear = inputData[i].Value[eChannelDashViewType.GearNumber];
          if( rawGear < -1 || rawGear > 8 )
          {
            inputData[i].Value[eChannelDashViewType.GearNumber] = lastGear;
          }
          else
          {
            lastGear = inputData[i].Value[eChannelDashViewType.GearNumber];
          }
        }
      }
      else
      {
        for( int i = 0; i < inputData.Count; i++ )
        {
          // Restores the raw values saved while reading, which undoes any earlier hiding.
          inputData[i].Value[eChannelDashViewType.GearNumber] = inputData[i].ActualGearNumber;
        }
      }
    }

    /// <summary>
    /// Determines and sets the highest and lowest values and timestamps on record
    /// for each data channel in an instance of GraphData.
    /// </summary>
    private void SetUpMinMaxDataValues( DataString NewData )
    {
      // The first row seeds both bounds, so later comparisons start from real values rather than
      // the zeros the arrays hold.
      if( FirstDataPoint )
      {
        FirstDataPoint = false;
        minTime = NewData.TimeStamp;
        maxTime = NewData.TimeStamp;
        for( int i = 0; i < (int)eChannelDashViewType.Max; i++ )
        {
          minDataValues[i] = NewData.Value[(eChannelDashViewType)i];
          maxDataValues[i] = NewData.Value[(eChannelDashViewType)i];
        }
      }
      else
      {
        // The latest stamp is taken as the end time; it is the maximum only when rows arrive in
        // time order.
        maxTime = NewData.TimeStamp;
        for( int i = 0; i < (int)eChannelDashViewType.Max; i++ )
        {
          if( minDataValues[i] > NewData.Value[(eChannelDashViewType)i] )
          {
            minDataValues[i] = NewData.Value[(eChannelDashViewType)i];
          }
          if( maxDataValues[i] < NewData.Value[(eChannelDashViewType)i] )
          {
            maxDataValues[i] = NewData.Value[(eChannelDashViewType)i];
          }
        } //end for each channel of data
      } //end else make sure to make bounds for graphing bigger...
    }
    #endregion

  } //ends class GraphData

} //ends namespace LansaTo
