{"Result":{"Result":0},"Gift":[{"RowID":7,"PlayerID":1001,"SendID":0,"MemoID":0,"ItemID":501,"ItemNum":3,"StartTime":45292.0,"EndTime":45323.5}]}
