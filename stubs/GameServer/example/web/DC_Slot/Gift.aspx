{"Result":{"Result":0},"Gift":[]}
