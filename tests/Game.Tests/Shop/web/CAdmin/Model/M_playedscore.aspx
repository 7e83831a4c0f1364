{"Result":{"Result":0},"Data":[{"ID":11,"PlayerID":1001,"TeamPlayerCount":8,"SubPlayerCount":3,"AddPlayerCount":2,"PlayingCount":5}]}
