{"Result":0}
