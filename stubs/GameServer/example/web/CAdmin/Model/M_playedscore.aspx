{"Result":{"Result":0},"Data":[{"ID":7,"PlayerID":1001,"TeamPlayerCount":12,"SubPlayerCount":5,"AddPlayerCount":2,"PlayingCount":3}]}
