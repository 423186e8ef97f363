<%@ WebService Class="grades.Service" %>
