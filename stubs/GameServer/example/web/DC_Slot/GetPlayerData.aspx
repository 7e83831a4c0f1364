{"Result":0,"ResultString":""}
